/*
 * Serves XML-RPC calls that arrive over an XMPP connection as IQ SET packets parsed into
 * XmlRpcRequestPacket. processPacket looks up a per-sender XmlRpcRequestHandler in a cache that
 * creates handlers on demand and drops them after 10 minutes without access. Each handler queues
 * the packet on its own single-thread executor. That worker runs the call through an
 * XmlRpcRequestExecutor and sends back a result or fault packet. The server either wraps a
 * caller's Connection or builds and owns one through XmppConnector; only an owned connection is
 * connected by startup and disconnected by shutdownImpl.
 */
using System.Runtime.CompilerServices;
using com.google.common.cache;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.server;
using de.cyteren.com.xmpp.smack;
using ikvm.@internal;
using java.lang;
using java.util;
using java.util.concurrent;
using java.util.function;
using org.apache.commons.lang3;
using org.apache.logging.log4j;
using org.jivesoftware.smack;
using org.jivesoftware.smack.filter;
using org.jivesoftware.smack.packet;
using org.jivesoftware.smack.provider;

namespace de.cyteren.com.rpc.xmlrpc.smack
{
	public partial class XmppXmlRpcServer : RpcServerBase, PacketListener
	{
		/// <summary>
		/// The cache loader calls this on a miss; the argument is the cache key, which is the
		/// sender address taken from packet.getFrom().
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual XmppXmlRpcServer.XmlRpcRequestHandler createXmlRpcRequestHandler(string xmppResourceOrHost)
		{
			return new XmppXmlRpcServer.XmlRpcRequestHandler(this, xmppResourceOrHost);
		}

		/// <summary>
		/// Any removal from the cache notifies HandlerRemovalListener, whether by idle expiry or
		/// explicit invalidation, and that shuts the handler's executor down. A later packet from
		/// the same sender then makes the loader build a fresh handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private LoadingCache buildCache()
		{
			return CacheBuilder.newBuilder().expireAfterAccess(10L, TimeUnit.MINUTES).removalListener(new XmppXmlRpcServer.HandlerRemovalListener()).build(new XmppXmlRpcServer.RequestHandlerLoader(this));
		}

		/// <summary>
		/// myConnection stays false, so startup never connects and shutdownImpl never disconnects
		/// this caller-supplied connection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal XmppXmlRpcServer(Connection connection)
		{
			Validate.notNull(connection, "connection=null", new object[0]);
			this.myConnection = false;
			this._connection = connection;
			XmppXmlRpcServer.log.trace("constructor: Xml-rpc server created.");
			this.cache = this.buildCache();
		}

		/// <summary>
		/// The connection is taken from the connector before any connect attempt; startup(false) or
		/// startup(true) opens it later.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private XmppXmlRpcServer(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			this.myConnection = true;
			this._connector = new XmppConnector(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL, xmppAutoReconnect, xmppSendPresence);
			this._connection = this._connector.getConnection();
			XmppXmlRpcServer.log.trace("constructor: Xml-rpc server created.");
			this.cache = this.buildCache();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void stopListening()
		{
			this._connection.removePacketListener(this);
		}

		/// <summary>
		/// Synchronized with shutdownImpl and a no-op while running. In regular mode a connect
		/// failure is held back until the listener is registered and running is set. The server
		/// therefore counts as started and keeps listening, and a second call will not add the
		/// listener twice.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		private void startup(bool async)
		{
			if (!this.running)
			{
				XmppConnectionException connectException = null;
				string message;
				if (async)
				{
					message = "startup: Xml-rpc server starting in asynchronous mode...";
				}
				else
				{
					message = "startup: Xml-rpc server starting in regular mode...";
				}
				XmppXmlRpcServer.log.debug(message);
				if (this.myConnection)
				{
					if (async)
					{
						this._connector.startAsyncConnects();
					}
					else
					{
						try
						{
							this._connector.startConnects();
						}
						catch (XmppConnectionException ex)
						{
							connectException = ex;
						}
					}
				}
				this.startListening();
				this.running = true;
				if (connectException != null)
				{
					throw connectException;
				}
			}
			else
			{
				XmppXmlRpcServer.log.debug("startup: Xml-rpc server is allready running.");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void startListening()
		{
			// Only IQ packets of type SET that were parsed as XmlRpcRequestPacket reach
			// processPacket.
			this._connection.addPacketListener(this, new AndFilter(new PacketFilter[]
			{
				new PacketTypeFilter(ClassLiteral<XmlRpcRequestPacket>.Value),
				new IQTypeFilter(IQ.Type.SET)
			}));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual JID getServerAddress()
		{
			return JID.fetchFromConnection(this._connection);
		}

		/// <summary>
		/// Runs for every cache removal; the cached value is always a handler built by the loader.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void shutdownRemovedHandler(RemovalNotification pair)
		{
			((XmppXmlRpcServer.XmlRpcRequestHandler)pair.getValue()).shutdown();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XmppXmlRpcServer createWithExistingConnection(Connection connection)
		{
			return new XmppXmlRpcServer(connection);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XmppXmlRpcServer createWithNewConnection(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			return new XmppXmlRpcServer(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL, xmppAutoReconnect, xmppSendPresence);
		}

		/// <summary>
		/// getUnchecked creates the handler on first contact. Because the key is the full sender
		/// address, calls from one sender run one at a time in arrival order, while different
		/// senders run in parallel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void processPacket(Packet packet)
		{
			if (packet is XmlRpcRequestPacket)
			{
				if (XmppXmlRpcServer.log.isTraceEnabled())
				{
					XmppXmlRpcServer.log.trace(new StringBuilder().append("XmppXmlRpcPacketListener.processPacket: Recieved xml-rpc call: ").append(packet.toXML()).toString());
				}
				((XmppXmlRpcServer.XmlRpcRequestHandler)this.cache.getUnchecked(packet.getFrom())).handle((XmlRpcRequestPacket)packet);
			}
		}

		/// <summary>
		/// The listener is removed before the handlers stop, so no new packets are queued into
		/// executors that are shutting down. invalidateAll then fires the removal listener, which
		/// calls shutdown a second time. The executor has already been drained by then, so
		/// shutdownNow returns an empty list and nothing more is logged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		protected internal override void shutdownImpl()
		{
			this.running = false;
			this.stopListening();
			((Iterable)this.cache.asMap().values()).forEach(new XmppXmlRpcServer.HandlerShutdownConsumer());
			this.cache.invalidateAll();
			if (this.myConnection)
			{
				this._connector.disconnect();
			}
		}

		/// <summary>
		/// A failed first connect surfaces as an RpcException with TRANSPORT_FAILURE, although
		/// startup has already marked the server running.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void startupImpl()
		{
			try
			{
				this.startup(false);
			}
			catch (XmppConnectionException ex)
			{
				string msg = "Could not connect to XMPP server on first try";
				throw new RpcException(RpcException.Codes.Server.TRANSPORT_FAILURE, msg, ex);
			}
		}

		/// <summary>
		/// Async connects raise nothing here; a connect failure from startup is only logged, not
		/// thrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void startupAsync()
		{
			try
			{
				this.startup(true);
			}
			catch (XmppConnectionException ex)
			{
				XmppXmlRpcServer.log.warn("startupAsync: Asynchronous startup caught exception.", ex);
			}
		}

		public virtual Connection getConnection()
		{
			return this._connection;
		}

		/// <summary>
		/// Registers the parser for the "query" element in the "jabber:iq:rpc" namespace so that
		/// incoming RPC IQs become XmlRpcRequestPacket objects. This runs once, before the type is
		/// first used.
		/// </summary>
		static XmppXmlRpcServer()
		{
			XmppXmlRpcServer.log = LogManager.getLogger(ClassLiteral<XmppXmlRpcServer>.Value);
			ProviderManager.getInstance().addIQProvider("query", "jabber:iq:rpc", new XmlRpcPacketProvider());
		}

		/// <summary>
		/// Guava's CacheLoader that builds a handler for a sender address on a cache miss.
		/// </summary>
		internal class RequestHandlerLoader : CacheLoader
		{
			private readonly XmppXmlRpcServer server;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual XmppXmlRpcServer.XmlRpcRequestHandler load(string xmppResourceOrHost)
			{
				if (XmppXmlRpcServer.log.isDebugEnabled())
				{
					XmppXmlRpcServer.log.debug(new StringBuilder().append("Create new XmlRpcHandler for ").append(xmppResourceOrHost).toString());
				}
				return this.server.createXmlRpcRequestHandler(xmppResourceOrHost);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal RequestHandlerLoader(XmppXmlRpcServer server)
			{
				this.server = server;
			}

			/// <summary>
			/// Untyped overload called by the cache; it casts the key and delegates to the typed
			/// load.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override object load(object key)
			{
				return this.load((string)key);
			}
		}

		internal partial class XmlRpcRequestHandler : Object
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public XmlRpcRequestHandler(XmppXmlRpcServer server, string name)
			{
				this.server = server;
				this.requestExecutor = new XmlRpcRequestExecutor();
				this.name = name;
				this.threadFactory = new RpcThreadFactory("AsynchronousExecutor[" + name + "]");
				int num = Integer.getInteger(XmppXmlRpcServer.XMPP_XML_RPC_SERVER_MAX_QUEUE_LENGTH, 30).intValue();
				// Core size 0, maximum 1 and a 30-second keep-alive give at most one worker, which
				// ends after 30 s idle. The queue capacity comes from the system property, with 30
				// as the default. With one call running and 30 waiting, a 32nd call is rejected.
				this.executor = new ThreadPoolExecutor(0, 1, 30L, TimeUnit.SECONDS, new LinkedBlockingQueue(num), (ThreadFactory)this.threadFactory);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void handle(XmlRpcRequestPacket packet)
			{
				try
				{
					// After shutdown the executor takes no tasks, so packets for an evicted or
					// stopped handler are logged and dropped.
					if (this.executor.isShutdown())
					{
						XmppXmlRpcServer.log.info(new StringBuilder().append(this.name).append(": ignore packet due terminated executor ").toString());
					}
					else
					{
						this.executor.execute(new XmppXmlRpcServer.XmlRpcRequestHandler.RequestTask(this, packet));
					}
				}
				catch (RejectedExecutionException e)
				{
					XmppXmlRpcServer.log.error(new StringBuilder().append(this.name).append(": Request rejected: ").append(this.name).append(" ").append((object)this.executor).append(" ").append(e.getLocalizedMessage()).toString());
					CharSequence threadDump = this.threadFactory.printStackTracesOfLiveThreads();
					XmppXmlRpcServer.log.error("===============Thread dump==================");
					XmppXmlRpcServer.log.error(threadDump);
					XmppXmlRpcServer.log.error("=============Thread dump end================");
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void shutdown()
			{
				// shutdownNow interrupts the running call and returns the queued tasks that never
				// started. Those are discarded and only their count is logged.
				List list = this.executor.shutdownNow();
				if (!list.isEmpty())
				{
					XmppXmlRpcServer.log.warn(new StringBuilder().append("Shutdown executor for ").append(this.name).append(" with ").append(list.size()).append(" tasks in queue.").toString());
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private string createRequestInfo(XmlRpcRequestPacket packet, string from)
			{
				return new StringBuilder().append(packet.getMethodName()).append("(").append(Arrays.toString(packet.getParameters())).append(") for ").append(from).toString();
			}

			/// <summary>
			/// Runs on the handler's worker thread. A call is served only when its recipient equals
			/// the connection's full user string; otherwise it is dropped with no reply. The
			/// registry and auth converter are read on every call, so later changes on the server
			/// apply to the next request.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal virtual void handleImpl(XmlRpcRequestPacket packet)
			{
				string to = packet.getTo();
				string from = packet.getFrom();
				string user = this.server._connection.getUser();
				if (to != null && user != null && to.Equals(user))
				{
					this.requestExecutor.setServerObjectRegistry(this.server.getRegistry());
					this.requestExecutor.setAuthTokenConverter(this.server.getAuthTokenConverter());
					XmlRpcResponsePacket xmlRpcResponsePacket;
					try
					{
						object value = this.requestExecutor.execute(packet.getMethodName(), packet.getParameters(), new JID(from));
						xmlRpcResponsePacket = XmlRpcResponsePacket.createOutgoingResponse(value);
						// The request's packet ID is copied into the response and from/to are
						// swapped, so the caller can match the reply to its request.
						xmlRpcResponsePacket.setPacketID(packet.getPacketID());
						xmlRpcResponsePacket.setFrom(to);
						xmlRpcResponsePacket.setTo(from);
					}
					catch (System.Exception e)
					{
						// A failure whose cause has the simple class name UcpNotConnectedException
						// is logged at info without a stack trace; any other failure is warned
						// with its trace. In both cases the exception is turned into a fault
						// response.
						if (Throwable.instancehelper_getCause(e) != null && "UcpNotConnectedException".Equals(Object.instancehelper_getClass(Throwable.instancehelper_getCause(e)).getSimpleName()))
						{
							if (XmppXmlRpcServer.log.isInfoEnabled())
							{
								XmppXmlRpcServer.log.info(new StringBuilder().append(Throwable.instancehelper_getMessage(e)).append(": ").append(Throwable.instancehelper_getMessage(Throwable.instancehelper_getCause(e))).append(" Request was ").append(this.createRequestInfo(packet, from)).toString());
							}
						}
						else
						{
							XmppXmlRpcServer.log.warn(new StringBuilder().append("The RPC procedure call ").append(this.createRequestInfo(packet, from)).append(" could not be completed.").toString(), e);
						}
						RpcException rpcException = this.requestExecutor.convertExceptionToRpcException(e);
						xmlRpcResponsePacket = XmlRpcResponsePacket.createOutgoingFaultResponse(rpcException.getCode(), rpcException.getMessage());
						xmlRpcResponsePacket.setPacketID(packet.getPacketID());
						xmlRpcResponsePacket.setFrom(to);
						xmlRpcResponsePacket.setTo(from);
					}
					if (XmppXmlRpcServer.log.isTraceEnabled())
					{
						XmppXmlRpcServer.log.trace(new StringBuilder().append("XmlRpcRequestHandler.run: Sending xml-rpc result: ").append(xmlRpcResponsePacket.toXML()).toString());
					}
					// Sent on the same connection the request arrived on, whether the call
					// succeeded or failed.
					this.server._connection.sendPacket(xmlRpcResponsePacket);
				}
				else
				{
					XmppXmlRpcServer.log.warn(new StringBuilder().append("XmlRpcRequestHandler.run: Dropping xml-rpc call for wrong XMPP user. Expected for: ").append(user).append(" Received for: ").append(to).toString());
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void processRequest(XmlRpcRequestPacket packet)
			{
				this.handleImpl(packet);
			}

			/// <summary>
			/// Queued on the handler's executor; running it processes one packet through
			/// handleImpl.
			/// </summary>
			internal sealed class RequestTask : Runnable
			{
				private readonly XmppXmlRpcServer.XmlRpcRequestHandler handler;

				private readonly XmlRpcRequestPacket packet;

				internal RequestTask(XmppXmlRpcServer.XmlRpcRequestHandler handler, XmlRpcRequestPacket packet)
				{
					this.handler = handler;
					this.packet = packet;
				}

				public void run()
				{
					this.handler.processRequest(this.packet);
				}
			}
		}

		/// <summary>
		/// Guava removal hook that shuts down each evicted or invalidated handler.
		/// </summary>
		private sealed class HandlerRemovalListener : RemovalListener
		{
			internal HandlerRemovalListener()
			{
			}

			public void onRemoval(RemovalNotification notification)
			{
				XmppXmlRpcServer.shutdownRemovedHandler(notification);
			}
		}

		/// <summary>
		/// Used by shutdownImpl to stop every handler still held in the cache.
		/// </summary>
		private sealed class HandlerShutdownConsumer : Consumer
		{
			internal HandlerShutdownConsumer()
			{
			}

			public void accept(object handler)
			{
				((XmppXmlRpcServer.XmlRpcRequestHandler)handler).shutdown();
			}

			public Consumer andThen(Consumer after)
			{
				return Consumer.__DefaultMethods.andThen(this, after);
			}
		}
	}
}
