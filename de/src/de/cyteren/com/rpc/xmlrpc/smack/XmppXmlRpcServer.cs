/*
 * Serves XML-RPC calls that arrive as XMPP IQ "set" stanzas. It works either on a connection
 * handed in or on one it opens and manages through a connector. An IqRequestHandler registered on
 * the connection takes each parsed request and passes it to an XmlRpcRequestHandler, looked up in
 * a cache by the sender's address, so each sender gets its own single-thread executor with a
 * bounded queue. That handler runs the call against the server's registry and sends a result or a
 * fault back on the same connection. Shutdown unregisters the IQ handler, shuts down every cached
 * handler and disconnects only a connection the server opened itself.
 */
using System;

namespace de.cyteren.com.rpc.xmlrpc.smack
{
	public partial class XmppXmlRpcServer : de.cyteren.com.rpc.server.RpcServerBase
	{
		/// <summary>
		/// Namespace of the "query" element of XML-RPC calls over XMPP (jabber:iq:rpc).
		/// </summary>
		public const string RPC_NAMESPACE = "jabber:iq:rpc";

		/// <summary>
		/// Name of the system property that sets how many calls of one sender may wait; without it
		/// 30 may wait.
		/// </summary>
		public const string XMPP_XML_RPC_SERVER_MAX_QUEUE_LENGTH = "de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer.maxQueueLength";

		/// <summary>
		/// Set in the static constructor; nested classes reach it through getLog.
		/// </summary>
		private static readonly org.apache.logging.log4j.Logger log;

		/// <summary>
		/// True only when this server opened the connection itself; only then does it connect and
		/// disconnect it.
		/// </summary>
		private readonly bool myConnection;

		/// <summary>
		/// The connection that requests are received on and replies are sent over, whether it was
		/// passed in or opened by the connector.
		/// </summary>
		private readonly org.jivesoftware.smack.XMPPConnection _connection;

		/// <summary>
		/// Assigned only by the constructor that opens its own connection and stays null otherwise,
		/// so every use is guarded by myConnection.
		/// </summary>
		private readonly de.cyteren.com.xmpp.smack.XmppConnector _connector;

		/// <summary>
		/// Maps a sender's full address string to that sender's XmlRpcRequestHandler. Entries are
		/// created on first use and evicted ten minutes after their last access.
		/// </summary>
		private readonly global::com.google.common.cache.LoadingCache cache;

		/// <summary>
		/// The same instance is registered in startListening and unregistered in stopListening, so
		/// unregistering finds it.
		/// </summary>
		private readonly XmppXmlRpcServer.IqRequestHandler iqRequestHandler;

		public static void initializeClass()
		{
		}
		
		internal static org.apache.logging.log4j.Logger getLog()
		{
			return log;
		}
		
		/// <summary>
		/// HandlerCacheLoader calls this once for each sender address that is not yet cached;
		/// subclasses can override it to supply a different handler.
		/// </summary>
		internal virtual XmppXmlRpcServer.XmlRpcRequestHandler createXmlRpcRequestHandler(string name)
		{
			return new XmppXmlRpcServer.XmlRpcRequestHandler(this, name);
		}
		
		internal static global::com.google.common.cache.LoadingCache getCache(XmppXmlRpcServer server)
		{
			return server.cache;
		}
		
		private global::com.google.common.cache.LoadingCache buildCache()
		{
			// Each eviction, whether by idle expiry or invalidateAll, goes through
			// HandlerRemovalListener, which shuts down that handler's executor. Example: a sender
			// that is silent for ten minutes loses its handler, and its next call builds a fresh
			// one.
			return global::com.google.common.cache.CacheBuilder.newBuilder().expireAfterAccess(10L, java.util.concurrent.TimeUnit.MINUTES).removalListener(XmppXmlRpcServer.HandlerRemovalListener.getInstance()).build(new XmppXmlRpcServer.HandlerCacheLoader(this));
		}
		
		/// <summary>
		/// Wraps a caller-owned connection: the server neither connects nor disconnects it, and a
		/// null connection makes Validate.notNull throw.
		/// </summary>
		internal XmppXmlRpcServer(org.jivesoftware.smack.XMPPConnection @connection)
		{
			
			myConnection = false;
			org.apache.commons.lang3.Validate.notNull(@connection, "connection=null", new string[]{});
			myConnection = false;
			this._connection = @connection;
			log.trace("constructor: Xml-rpc server created.");
			this.cache = this.buildCache();
			this.iqRequestHandler = new XmppXmlRpcServer.IqRequestHandler(this);
		}
		
		/// <summary>
		/// The connector builds the connection here, but startup opens it; shutdownImpl later
		/// disconnects it because myConnection is true.
		/// </summary>
		private XmppXmlRpcServer(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			
			
			myConnection = false;
			myConnection = true;
			this._connector = new de.cyteren.com.xmpp.smack.XmppConnector(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL, xmppAutoReconnect, xmppSendPresence, null);
			this._connection = this._connector.getConnection();
			log.trace("constructor: Xml-rpc server created.");
			this.cache = this.buildCache();
			this.iqRequestHandler = new XmppXmlRpcServer.IqRequestHandler(this);
		}
		
		private void stopListening()
		{
			this._connection.unregisterIQRequestHandler(this.iqRequestHandler);
		}
		
		
		/// <summary>
		/// Synchronized with shutdownImpl so that start and stop do not interleave on running and
		/// the handler registration.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private void startup(bool asynchronous)
		{
			
			// A second start while running only logs; it does not connect or register again.
			if (!this.running)
			{
				de.cyteren.com.xmpp.smack.XmppConnectionException connectException = null;
				if (this.myConnection)
				{
					// Asynchronous mode only starts connect attempts and returns without waiting,
					// so no connect failure reaches this method.
					if (asynchronous != false)
					{
						log.debug("startup: Xml-rpc server starting in asynchronous mode...");
						this._connector.startAsyncConnects();
					}
					else
					{
						log.debug("startup: Xml-rpc server starting in regular mode...");
						try
						{
							this._connector.startConnects();
						}
						catch (de.cyteren.com.xmpp.smack.XmppConnectionException ex)
						{
							connectException = ex;
						}
					}
				}
				// Listening is registered and running is set even when the first connect failed,
				// so the server counts as started and picks up calls once the connector connects
				// later.
				this.startListening();
				this.running = true;
				if (connectException != null)
				{
					// The stored connect failure is raised only after the server was marked
					// running.
					throw java.lang.Throwable.__nb13fd5996ee5e4f6b5d3ea20(connectException);
				}
			}
			else
			{
				log.debug("startup: Xml-rpc server is already running.");
			}
		}
		
		private void startListening()
		{
			this._connection.registerIQRequestHandler(this.iqRequestHandler);
		}
		
		public override global::de.cyteren.com.rpc.xmlrpc.smack.JID getServerAddress()
		{
			// Reads the address from the connection each time, so it reflects the current login.
			return global::de.cyteren.com.rpc.xmlrpc.smack.JID.fetchFromConnection(this._connection);
		}
		
		private static void shutdownRemovedHandler(global::com.google.common.cache.RemovalNotification notification)
		{
			((XmppXmlRpcServer.XmlRpcRequestHandler)notification.getValue()).shutdown();
		}
		
		public static XmppXmlRpcServer createWithExistingConnection(org.jivesoftware.smack.XMPPConnection @connection)
		{
			return new XmppXmlRpcServer(@connection);
		}
		
		
		public static XmppXmlRpcServer createWithNewConnection(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			return new XmppXmlRpcServer(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL, xmppAutoReconnect, xmppSendPresence);
		}
		
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal override void shutdownImpl()
		{
			this.running = false;
			this.stopListening();
			((java.lang.Iterable)((java.util.Map)this.cache.asMap()).values()).forEach(XmppXmlRpcServer.HandlerShutdownConsumer.getInstance());
			this.cache.invalidateAll();
			// Only a connection this server opened is disconnected; a caller-owned one stays
			// connected.
			if (this.myConnection)
			{
				this._connector.disconnect();
			}
		}
		
		
		/// <summary>
		/// Synchronous start: a failed first connect is turned into an RpcException with
		/// TRANSPORT_FAILURE, but the server has already been marked running by then.
		/// </summary>
		protected internal override void startupImpl()
		{
			try
			{
				this.startup(false);
			}
			catch (de.cyteren.com.xmpp.smack.XmppConnectionException _ex)
			{
				de.cyteren.com.xmpp.smack.XmppConnectionException e = _ex;
				throw new global::de.cyteren.com.rpc.RpcException(global::de.cyteren.com.rpc.RpcException.Codes.Server.TRANSPORT_FAILURE, "Could not connect to XMPP server on first try", e);
			}
		}
		
		/// <summary>
		/// Any connect exception that reaches here is only logged, so callers of this method never
		/// see a connect failure.
		/// </summary>
		public virtual void startupAsync()
		{
			try
			{
				this.startup(true);
			}
			catch (de.cyteren.com.xmpp.smack.XmppConnectionException _ex)
			{
				de.cyteren.com.xmpp.smack.XmppConnectionException e = _ex;
				log.warn("startupAsync: Asynchronous startup caught exception.", e);
			}
		}
		
		public virtual org.jivesoftware.smack.XMPPConnection getConnection()
		{
			return this._connection;
		}
		
		public virtual global::de.cyteren.com.rpc.common.RpcTransportToken getServerAddressToken()
		{
			return this.getServerAddress();
		}
		
		internal static org.jivesoftware.smack.XMPPConnection connectionOf(XmppXmlRpcServer server)
		{
			return server._connection;
		}
		
		/// <summary>
		/// Registers XmlRpcPacketProvider for "query" elements in the RPC namespace, process-wide.
		/// Incoming calls are parsed by that provider, and handleIQRequest only acts on those that
		/// arrive as XmlRpcRequestPacket.
		/// </summary>
		static XmppXmlRpcServer()
		{
			de.cyteren.com.rpc.server.RpcServerBase.__clinit();
			log = org.apache.logging.log4j.LogManager.getLogger(global::IKVM.Runtime.ClassLiteral<XmppXmlRpcServer>.Value);
			org.jivesoftware.smack.provider.ProviderManager.addIQProvider("query", RPC_NAMESPACE, new de.cyteren.com.xmpp.smack.XmlRpcPacketProvider());
		}
		
		
		
		internal partial class IqRequestHandler : org.jivesoftware.smack.iqrequest.AbstractIqRequestHandler
		{
			private readonly XmppXmlRpcServer server;

			/// <summary>
			/// Handles the "set" IQs of the RPC namespace; Smack hands them over asynchronously.
			/// </summary>
			internal IqRequestHandler(XmppXmlRpcServer server)
				: base("query", XmppXmlRpcServer.RPC_NAMESPACE, global::org.jivesoftware.smack.packet.IQ.Type.set, global::org.jivesoftware.smack.iqrequest.IQRequestHandler.Mode.async)
			{
				this.server = server;
			}
			
			private static object requestToXml(org.jivesoftware.smack.packet.IQ request)
			{
				return request.toXML().__n419d09ce27d40ccf8a2fb2a7;
			}
			
			public override global::org.jivesoftware.smack.packet.IQ handleIQRequest(global::org.jivesoftware.smack.packet.IQ iqRequest)
			{
				if (iqRequest is global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket)
				{
					// The supplier delays building the request XML until log4j actually writes the
					// trace message.
					XmppXmlRpcServer.getLog().trace("XmppXmlRpcPacketListener.processPacket: Received xml-rpc call: {}", new org.apache.logging.log4j.util.Supplier[]{XmppXmlRpcServer.IqRequestHandler.RequestXmlSupplier.create(iqRequest)});
					((XmppXmlRpcServer.XmlRpcRequestHandler)XmppXmlRpcServer.getCache(this.server).getUnchecked(iqRequest.getFrom().toString())).handle((global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket)iqRequest);
				}
				// The reply is sent later by the per-sender handler's thread, not through this
				// return value. IQs that are not XmlRpcRequestPacket are ignored.
				return null;
			}
			
			
			[global::System.Runtime.CompilerServices.SpecialName]
			internal sealed class RequestXmlSupplier : org.apache.logging.log4j.util.Supplier
			{
				private readonly global::org.jivesoftware.smack.packet.IQ request;
				
				internal RequestXmlSupplier(global::org.jivesoftware.smack.packet.IQ request)
				{
					this.request = request;
				}
				
				internal static org.apache.logging.log4j.util.Supplier create(global::org.jivesoftware.smack.packet.IQ request)
				{
					return new XmppXmlRpcServer.IqRequestHandler.RequestXmlSupplier(request);
				}
				
				[global::IKVM.Attributes.HideFromJavaAttribute]
				public global::System.Object @get()
				{
					return XmppXmlRpcServer.IqRequestHandler.requestToXml(request);
				}
				
			}
		}
		
		
		internal partial class XmlRpcRequestHandler : global::java.lang.Object
		{
			private readonly XmppXmlRpcServer server;

			private readonly XmlRpcRequestExecutor requestExecutor;

			private readonly string name;

			/// <summary>
			/// Names this handler's threads after the sender address; it is also used to dump live
			/// thread stacks when a call is rejected.
			/// </summary>
			private readonly de.cyteren.com.rpc.common.RpcThreadFactory threadFactory;

			private readonly global::java.util.concurrent.ThreadPoolExecutor executor;
			
			/// <summary>
			/// A shut-down executor means this handler was shut down but a reference still reached
			/// it; the call is logged and dropped instead of queued. A full queue or a shutdown
			/// between the check and execute surfaces as RejectedExecutionException, which is
			/// logged and not answered.
			/// </summary>
			public virtual void handle(de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket packet)
			{
				
				try
				{
					if (this.executor.isShutdown())
					{
						XmppXmlRpcServer.getLog().info("" + this.name + ": ignore packet due terminated executor ");
					}
					else
					{
						this.executor.execute(XmppXmlRpcServer.XmlRpcRequestHandler.RequestTask.create(this, packet));
					}
				}
				catch (global::java.util.concurrent.RejectedExecutionException ex)
				{
					global::java.util.concurrent.RejectedExecutionException rejectedExecutionException = ex;
					XmppXmlRpcServer.getLog().warn("" + this.name + " request rejected from executor " + this.executor + " " + rejectedExecutionException.getLocalizedMessage());
					XmppXmlRpcServer.getLog().error("===============Thread dump==================");
					XmppXmlRpcServer.getLog().error(this.threadFactory.printStackTracesOfLiveThreads());
					XmppXmlRpcServer.getLog().error("=============Thread dump end================");
				}
			}
			
			
			[global::System.Runtime.CompilerServices.SpecialName]
			internal sealed class RequestTask : global::java.lang.Runnable
			{
				private readonly XmppXmlRpcServer.XmlRpcRequestHandler handler;
				private readonly de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket packet;
				
				internal RequestTask(XmppXmlRpcServer.XmlRpcRequestHandler handler, de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket packet)
				{
					this.handler = handler;
					this.packet = packet;
				}
				
				internal static global::java.lang.Runnable create(XmppXmlRpcServer.XmlRpcRequestHandler handler, de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket packet)
				{
					return new XmppXmlRpcServer.XmlRpcRequestHandler.RequestTask(handler, packet);
				}
				
				[global::IKVM.Attributes.HideFromJavaAttribute]
				public void run()
				{
					this.handler.processRequest(this.packet);
				}
				
			}
			
			
			
			
			
			public XmlRpcRequestHandler(XmppXmlRpcServer _enclosing, string name)
			{
				
				this.server = _enclosing;
				this.requestExecutor = new XmlRpcRequestExecutor();
				this.name = name;
				global::de.cyteren.com.rpc.common.RpcThreadFactory.__clinit();
				this.threadFactory = new de.cyteren.com.rpc.common.RpcThreadFactory("AsynchronousExecutor[" + name + "]");
				// The queue bound comes from the system property, or 30 without it. Roughly one
				// call runs while up to that many wait; with a bound of 30, a call that arrives
				// while one is running and 30 are waiting is rejected.
				int queueLength = java.lang.Integer.getInteger(XmppXmlRpcServer.XMPP_XML_RPC_SERVER_MAX_QUEUE_LENGTH, 30).intValue();
				global::java.util.concurrent.ThreadPoolExecutor.__clinit();
				// The core size is 0 and the maximum is 1, so at most one thread runs a sender's
				// calls in arrival order, and an idle thread ends after 30 seconds.
				this.executor = new global::java.util.concurrent.ThreadPoolExecutor(0, 1, 30L, global::java.util.concurrent.TimeUnit.SECONDS, new global::java.util.concurrent.LinkedBlockingQueue(queueLength), this.threadFactory);
			}

			public virtual void shutdown()
			{
				// Running tasks are interrupted and waiting ones are discarded unanswered; only
				// their count is logged.
				global::java.util.List notStarted = this.executor.shutdownNow();
				if (!notStarted.isEmpty())
				{
					XmppXmlRpcServer.getLog().warn("Shutdown executor for " + this.name + " with " + notStarted.size() + " tasks in queue.");
				}
			}
			
			private string createRequestInfo(de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket packet, global::org.jxmpp.jid.Jid from)
			{
				return "" + packet.getMethodName() + "(" + global::java.util.Arrays.toString(packet.getParameters()) + ") for " + global::java.lang.String.valueOf((object)from);
			}
			
			internal virtual global::org.jivesoftware.smack.packet.IQ handleImpl(de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket xmlRpcRequest)
			{
				
				global::org.jxmpp.jid.Jid to = xmlRpcRequest.getTo();
				global::org.jxmpp.jid.Jid from = xmlRpcRequest.getFrom();
				global::org.jxmpp.jid.EntityFullJid xmppUser = XmppXmlRpcServer.connectionOf(server).getUser();
				global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcResponsePacket packet = null;
				// A call is executed only when it is addressed to the exact full address this
				// connection is logged in as; a null target or a missing login drops it.
				if (to != null && xmppUser != null)
				{
					global::org.jxmpp.jid.Jid o = to;
					global::System.Object f = xmppUser;
					global::java.lang.CharSequence g;
					g.__n419d09ce27d40ccf8a2fb2a7 = f;
					if (o.equals(g))
					{
						// The registry and converter are re-read from the server on every call, so
						// later changes to them on the server take effect for the next request.
						this.requestExecutor.setServerObjectRegistry(server.getRegistry());
						this.requestExecutor.setAuthTokenConverter(server.getAuthTokenConverter());
						try
						{
							// The sender's address is passed as the caller identity for the
							// invoked method.
							global::System.Object iqResult = this.requestExecutor.execute(xmlRpcRequest.getMethodName(), xmlRpcRequest.getParameters(), new de.cyteren.com.rpc.xmlrpc.smack.JID(from.toString()));
							packet = global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcResponsePacket.createOutgoingResponse(iqResult);
							// The reply keeps the request's stanza ID and swaps from and to, so
							// the caller can match it to its call.
							packet.setStanzaId(xmlRpcRequest.getStanzaId());
							packet.setFrom(to);
							packet.setTo(from);
						}
						catch (global::de.cyteren.com.rpc.RpcException ex)
						{
							global::de.cyteren.com.rpc.RpcException e = ex;
							// A cause named UcpNotConnectedException is logged at info level
							// without a stack trace; any other RpcException is logged as a warning
							// with one. Both cases still send a fault.
							if (e.getCause() != null && "UcpNotConnectedException".Equals(global::java.lang.Object.instancehelper_getClass(e.getCause()).getSimpleName()))
							{
								if (XmppXmlRpcServer.getLog().isInfoEnabled())
								{
									XmppXmlRpcServer.getLog().info("" + e.getMessage() + ": " + global::java.lang.Throwable.instancehelper_getMessage(e.getCause()) + " Request was " + this.createRequestInfo(xmlRpcRequest, from));
								}
							}
							else
							{
								XmppXmlRpcServer.getLog().warn("The RPC procedure call " + this.createRequestInfo(xmlRpcRequest, from) + " could not be completed.", e);
							}
							// The fault carries the code and message of the converted exception,
							// not the raw one.
							global::de.cyteren.com.rpc.RpcException e2 = this.requestExecutor.convertExceptionToRpcException(e);
							packet = global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcResponsePacket.createOutgoingFaultResponse(e2.getCode(), e2.getMessage());
							packet.setStanzaId(xmlRpcRequest.getStanzaId());
							packet.setFrom(to);
							packet.setTo(from);
						}
						if (XmppXmlRpcServer.getLog().isTraceEnabled())
						{
							org.apache.logging.log4j.Logger r = XmppXmlRpcServer.getLog();
							java.lang.StringBuilder s = new java.lang.StringBuilder().append("XmlRpcRequestHandler.run: Sending xml-rpc result: ");
							global::java.lang.CharSequence l;
							l = packet.toXML();
							r.trace(s.append(l.__n419d09ce27d40ccf8a2fb2a7).toString());
						}
						try
						{
							// trySendStanza returns false instead of blocking when the outgoing
							// queue is full; the reply is then lost, with no retry.
							if (!XmppXmlRpcServer.connectionOf(server).trySendStanza(packet))
							{
								XmppXmlRpcServer.getLog().error("Message could not be sent because the outgoing stanza queue is full! Request was " + this.createRequestInfo(xmlRpcRequest, from));
							}
						}
						catch (global::org.jivesoftware.smack.SmackException.NotConnectedException ex2)
						{
							global::org.jivesoftware.smack.SmackException.NotConnectedException e3 = ex2;
							XmppXmlRpcServer.getLog().error("Message could not be sent due to Smack's NotConnectedException!", e3);
						}
					}
					else
					{
						XmppXmlRpcServer.getLog().warn("XmlRpcRequestHandler.run: Dropping xml-rpc call for wrong XMPP user. Expected for: " + global::java.lang.String.valueOf((object)xmppUser) + " Received for: " + global::java.lang.String.valueOf((object)to));
					}
				}
				else
				{
					XmppXmlRpcServer.getLog().warn("XmlRpcRequestHandler.run: Dropping xml-rpc call for wrong XMPP user. Expected for: " + global::java.lang.String.valueOf((object)xmppUser) + " Received for: " + global::java.lang.String.valueOf((object)to));
				}
				return packet;
			}
			
			/// <summary>
			/// Runs on the executor thread. The returned packet has already been sent, so it is not
			/// used here.
			/// </summary>
			private void processRequest(global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket packet)
			{
				this.handleImpl(packet);
			}
			
		}
		
		[global::System.Runtime.CompilerServices.SpecialName]
		private sealed class HandlerRemovalListener : global::com.google.common.cache.RemovalListener
		{
			private static HandlerRemovalListener instance;
			
			internal HandlerRemovalListener()
			{
			}
			
			/// <summary>
			/// A single shared instance, because it holds no state and takes the handler from each
			/// notification.
			/// </summary>
			internal static global::com.google.common.cache.RemovalListener getInstance()
			{
				return XmppXmlRpcServer.HandlerRemovalListener.instance;
			}
			
			static HandlerRemovalListener()
			{
				XmppXmlRpcServer.HandlerRemovalListener.instance = new XmppXmlRpcServer.HandlerRemovalListener();
			}
			
			[global::IKVM.Attributes.HideFromJavaAttribute]
			public void onRemoval(global::com.google.common.cache.RemovalNotification notification)
			{
				XmppXmlRpcServer.shutdownRemovedHandler(notification);
			}
			
		}
		
		[global::System.Runtime.CompilerServices.SpecialName]
		private sealed class HandlerShutdownConsumer : global::java.util.function.Consumer
		{
			private static HandlerShutdownConsumer instance;
			
			internal HandlerShutdownConsumer()
			{
			}
			
			internal static global::java.util.function.Consumer getInstance()
			{
				return XmppXmlRpcServer.HandlerShutdownConsumer.instance;
			}
			
			/// <summary>
			/// Used by shutdownImpl to shut down each cached handler's executor.
			/// </summary>
			[global::IKVM.Attributes.HideFromJavaAttribute]
			public void accept(object a)
			{
				((XmppXmlRpcServer.XmlRpcRequestHandler)a).shutdown();
			}

			[global::System.Runtime.CompilerServices.SpecialName]
			public global::java.util.function.Consumer andThen(global::java.util.function.Consumer a)
			{
				return global::java.util.function.Consumer.__n371e0bbe69d3da72c8a9571a(this, a);
			}

			
			static HandlerShutdownConsumer()
			{
				XmppXmlRpcServer.HandlerShutdownConsumer.instance = new XmppXmlRpcServer.HandlerShutdownConsumer();
			}
			
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		internal class HandlerCacheLoader : global::com.google.common.cache.CacheLoader
		{
			private readonly XmppXmlRpcServer server;
			
			/// <summary>
			/// Runs inside the cache when getUnchecked misses; the key is the sender's full address
			/// string.
			/// </summary>
			public virtual XmppXmlRpcServer.XmlRpcRequestHandler load(string key)
			{
				if (XmppXmlRpcServer.getLog().isDebugEnabled())
				{
					XmppXmlRpcServer.getLog().debug("" + "Create new XmlRpcHandler for " + key);
				}
				return this.server.createXmlRpcRequestHandler(key);
			}
			
			public override global::System.Object load(global::System.Object key)
			{
				return this.load((string)key);
			}
			

			internal HandlerCacheLoader(XmppXmlRpcServer enclosingInstance)
			{
				this.server = enclosingInstance;
			}
		}
	}
}
