/*
 * Runs an XML-RPC server over an XMPP connection, using either a connection supplied by the caller
 * or one it opens through its own XmppConnector. Incoming IQ requests reach IqRequestHandler,
 * which looks up a per-sender XmlRpcRequestHandler in an expiring cache keyed by the sender
 * address. Each handler queues work on its own single-thread executor, runs the call through an
 * XmlRpcRequestExecutor and sends a result or fault IQ back. Startup registers the IQ handler and
 * sets the running flag; shutdown unregisters it, stops every cached handler and disconnects only
 * a connection the server opened itself.
 */
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.server;
using java.lang;
using java.lang.reflect;
using org.apache.logging.log4j;
using org.jivesoftware.smack;
using org.jivesoftware.smack.iqrequest;
using org.jivesoftware.smack.packet;
using org.jivesoftware.smack.provider;
using org.jivesoftware.smack.tcp;
using org.jxmpp.jid;
using org.jxmpp.jid.impl;
using org.jxmpp.jid.parts;
using de.cyteren.com.rpc;
using de.cyteren.com.xmpp.smack;
using ikvm.extensions;
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.xmlrpc.smack
{
	public partial class XmppXmlRpcServer : RpcServerBase
	{
		/// <summary>
		/// Serves the requests of one sender, named by the cache key, so calls from the same sender
		/// run one after another in arrival order.
		/// </summary>
		internal class XmlRpcRequestHandler : java.lang.Object
		{
			private readonly XmppXmlRpcServer outerInstance;
			private readonly XmlRpcRequestExecutor requestExecutor;
			private readonly string name;
			private readonly RpcThreadFactory threadFactory;
			/// <summary>
			/// Has a core size of 0 and a maximum of 1, so there is at most one worker thread, and
			/// an idle worker ends after 30 seconds.
			/// </summary>
			private readonly java.util.concurrent.ThreadPoolExecutor executor;

			public XmlRpcRequestHandler(XmppXmlRpcServer outerInstance, string name)
			{
				this.outerInstance = outerInstance;
				requestExecutor = new XmlRpcRequestExecutor();
				this.name = name;
				threadFactory = new RpcThreadFactory("AsynchronousExecutor[" + name + "]");
				// Integer.getInteger reads a system property and falls back to 30. With 30, one
				// running task plus 30 queued tasks fit, and the next request is rejected.
				int maxQueueLength = Integer.getInteger(XMPP_XML_RPC_SERVER_MAX_QUEUE_LENGTH, 30).intValue();

				// Use small settings for adaptive thread pool size. Tasks are executed by fresh threads. If the queue would be full then this is a denial of service.
				executor = new java.util.concurrent.ThreadPoolExecutor(0, 1, 30L, java.util.concurrent.TimeUnit.SECONDS, new java.util.concurrent.LinkedBlockingQueue(maxQueueLength), threadFactory);
			}

			/// <summary>
			/// shutdownNow interrupts the running task and returns the queued tasks without running
			/// them, so those requests get no reply.
			/// </summary>
			public virtual void shutdown()
			{
				java.util.List pendingTasks = executor.shutdownNow();
				if (!pendingTasks.isEmpty())
				{
					XmppXmlRpcServer.log.warn("Shutdown executor for " + name + " with " + pendingTasks.size() + " tasks in queue.");
				}
			}

			public virtual void handle(XmlRpcRequestPacket xmlRpcRequestPacket)
			{
				try
				{
					// A packet that reached this handler after its shutdown is dropped here
					// instead of being rejected by the executor.
					if (executor.isShutdown())
					{
						XmppXmlRpcServer.log.info(name + ": ignore packet due terminated executor ");
						return;
					}
					executor.execute(new RunnableAnonymousInnerClass(this, xmlRpcRequestPacket));
				}
				catch (java.util.concurrent.RejectedExecutionException e)
				{
					// A rejection means the queue is full or the executor stopped between the
					// check above and this call. The request is dropped without a reply, and a
					// dump of the factory's live threads is logged to show what is blocking.
					XmppXmlRpcServer.log.error(name + ": Request rejected: " + name + " " + executor + " " + e.getLocalizedMessage());
					CharSequence dump = threadFactory.printStackTracesOfLiveThreads();
					XmppXmlRpcServer.log.error("===============Thread dump==================");
					XmppXmlRpcServer.log.error(dump);
					XmppXmlRpcServer.log.error("=============Thread dump end================");
				}
			}

			/// <summary>
			/// Carries one packet onto the worker thread.
			/// </summary>
			private class RunnableAnonymousInnerClass : Runnable
			{
				private readonly XmlRpcRequestHandler outerInstance;

				private XmlRpcRequestPacket xmlRpcRequestPacket;

				public RunnableAnonymousInnerClass(XmlRpcRequestHandler outerInstance, XmlRpcRequestPacket xmlRpcRequestPacket)
				{
					this.outerInstance = outerInstance;
					this.xmlRpcRequestPacket = xmlRpcRequestPacket;
				}

				public void run()
				{
					outerInstance.handleImpl(xmlRpcRequestPacket);
				}
			}

			/// <summary>
			/// Runs on the worker thread. It checks the addressee, executes the call, builds a
			/// result or fault packet that mirrors the request's stanza id with from and to
			/// swapped, and sends it. It returns the sent response, or null when the packet was
			/// dropped for the wrong addressee.
			/// </summary>
			internal virtual org.jivesoftware.smack.packet.IQ handleImpl(XmlRpcRequestPacket packet)
			{
				Jid to = packet.getTo();
				Jid @from = packet.getFrom();
				EntityFullJid user = this.outerInstance._connection.getUser();

				XmlRpcResponsePacket response = null;
				// Only packets addressed to this connection's own full JID are executed; a bare
				// JID or another resource does not match.
				if (to != null && user != null && to.Equals(user))
				{
					// The registry and converter are read again for every request, so changes on
					// the server take effect for the next call. Only the single worker thread
					// touches this executor.
					requestExecutor.setServerObjectRegistry(outerInstance.getRegistry());
					requestExecutor.setAuthTokenConverter(outerInstance.getAuthTokenConverter());
					try
					{
						object result = requestExecutor.execute(packet.getMethodName(), packet.getParameters(), new JID(@from.ToString()));
						response = XmlRpcResponsePacket.createOutgoingResponse(result);
						response.setStanzaId(packet.getStanzaId());
						response.setFrom(to);
						response.setTo(@from);
					}
					catch (RpcException rpcException)
					{
						// A cause whose class is simply named UcpNotConnectedException is logged
						// at info level without a stack trace; any other failure is a warning with
						// the exception.
						if (rpcException.getCause() != null && rpcException.getCause().getClass().getSimpleName().Equals("UcpNotConnectedException"))
						{
							if (XmppXmlRpcServer.log.isInfoEnabled())
							{
								XmppXmlRpcServer.log.info(rpcException.getMessage() + ": " + rpcException.getCause().getMessage() + " Request was " + createRequestInfo(packet, @from));
							}
						}
						else
						{
							XmppXmlRpcServer.log.warn("The RPC procedure call " + createRequestInfo(packet, @from) + " could not be completed.", rpcException);
						}
						// The caller always receives a fault carrying the code and message of the
						// converted exception.
						RpcException wrappedException = requestExecutor.convertExceptionToRpcException(rpcException);
						response = XmlRpcResponsePacket.createOutgoingFaultResponse(wrappedException.getCode(), wrappedException.getMessage());
						response.setStanzaId(packet.getStanzaId());
						response.setFrom(to);
						response.setTo(@from);
					}

					if ((XmppXmlRpcServer.log.isTraceEnabled()))
					{
						XmppXmlRpcServer.log.trace("XmlRpcRequestHandler.run: Sending xml-rpc result: " + response.toXML().ToObject());
					}
					try
					{
						// trySendStanza does not block. When the outgoing queue is full it returns
						// false and the reply is lost, with only an error logged.
						if (!this.outerInstance._connection.trySendStanza(response))
						{
							XmppXmlRpcServer.log.error("Message could not be sent because the outgoing stanza queue is full!");
						}
					}
					catch (org.jivesoftware.smack.SmackException.NotConnectedException ex)
					{
						XmppXmlRpcServer.log.error("Message could not be sent due to Smack's NotConnectedException!", ex);
					}
				}
				else
				{
					// No fault is sent back for a wrong addressee.
					XmppXmlRpcServer.log.warn("XmlRpcRequestHandler.run: Dropping xml-rpc call for wrong XMPP user. Expected for: " + user + " Received for: " + to);
				}
				return response;
			}

			/// <summary>
			/// Builds a log text such as add([1, 2]) for the sender.
			/// </summary>
			private string createRequestInfo(XmlRpcRequestPacket packet, Jid from)
			{
				return packet.getMethodName() + "(" + java.util.Arrays.toString(packet.getParameters()) + ") for " + from;
			}
		}

		/// <summary>
		/// Maps a sender address string to its XmlRpcRequestHandler. An entry is created on the
		/// first request and removed after 10 minutes without access, which shuts its executor
		/// down.
		/// </summary>
		private readonly global::com.google.common.cache.LoadingCache cache;
		private readonly IqRequestHandler iqRequestHandler;

		/// <summary>
		/// Used for a connection the caller owns, so shutdown leaves that connection open.
		/// </summary>
		internal XmppXmlRpcServer(XMPPConnection connection)
		{
			myConnection = false;
			org.apache.commons.lang3.Validate.notNull(connection, "connection=null");
			myConnection = false;
			_connection = connection;
			log.trace("constructor: Xml-rpc server created.");
			cache = buildCache();
			iqRequestHandler = new IqRequestHandler(this);
		}

		public static XmppXmlRpcServer createWithExistingConnection(XMPPConnection connection)
		{
			return new XmppXmlRpcServer(connection);
		}

		public static XmppXmlRpcServer createWithNewConnection(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence) //throws org.jxmpp.stringprep.XmppStringprepException
		{
			return new XmppXmlRpcServer(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL, xmppAutoReconnect, xmppSendPresence);
		}

		/// <summary>
		/// Opens its own connection through XmppConnector, so myConnection is set and shutdown
		/// disconnects it.
		/// </summary>
		private XmppXmlRpcServer(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence) //throws org.jxmpp.stringprep.XmppStringprepException
		{
			myConnection = false;
			myConnection = true;
			_connector = new XmppConnector(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL, xmppAutoReconnect, xmppSendPresence);
			_connection = _connector.getConnection();
			log.trace("constructor: Xml-rpc server created.");
			cache = buildCache();
			iqRequestHandler = new IqRequestHandler(this);
		}

		private global::com.google.common.cache.LoadingCache buildCache()
		{
			return global::com.google.common.cache.CacheBuilder.newBuilder().expireAfterAccess(10L, java.util.concurrent.TimeUnit.MINUTES).removalListener(new RemovalListenerAnonymousInnerClass()).build(new CacheLoaderAnonymousInnerClass(this));
		}

		private class RemovalListenerAnonymousInnerClass : global::com.google.common.cache.RemovalListener
		{
			public RemovalListenerAnonymousInnerClass()
			{
			}

			/// <summary>
			/// Runs on expiry and on invalidation. A later request from the same sender gets a
			/// fresh handler from the loader.
			/// </summary>
			public void onRemoval(global::com.google.common.cache.RemovalNotification notification)
			{
				((XmlRpcRequestHandler)notification.getValue()).shutdown();
			}
		}

		private class CacheLoaderAnonymousInnerClass : global::com.google.common.cache.CacheLoader
		{
			private readonly XmppXmlRpcServer outerInstance;

			public CacheLoaderAnonymousInnerClass(XmppXmlRpcServer outerInstance)
			{
				this.outerInstance = outerInstance;
			}

			/// <summary>
			/// Called by the cache on a miss, so each sender address gets exactly one handler at a
			/// time.
			/// </summary>
			public virtual XmlRpcRequestHandler load(string keyReceiver) //throws java.lang.Exception
			{
				if ((XmppXmlRpcServer.log.isDebugEnabled()))
				{
					XmppXmlRpcServer.log.debug("Create new XmlRpcHandler for " + keyReceiver);
				}
				return outerInstance.createXmlRpcRequestHandler(keyReceiver);
			}

			public override object load(object keyReceiver) //throws java.lang.Exception
			{
				return load((string)keyReceiver);
			}
		}

		internal virtual XmlRpcRequestHandler createXmlRpcRequestHandler(string name)
		{
			return new XmlRpcRequestHandler(this, name);
		}

		internal partial class IqRequestHandler : AbstractIqRequestHandler
		{
			/// <summary>
			/// The call only queues work on the sender's handler. The reply is sent later from the
			/// worker thread, so nothing is returned here. IQs of other types are ignored.
			/// </summary>
			public override org.jivesoftware.smack.packet.IQ handleIQRequest(org.jivesoftware.smack.packet.IQ iqRequest)
			{
				if ((iqRequest is XmlRpcRequestPacket))
				{
					XmppXmlRpcServer.log.trace("XmppXmlRpcPacketListener.processPacket: Received xml-rpc call: {}", new org.apache.logging.log4j.util.Supplier[] { new SupplierAnonymousInnerClass(iqRequest) });
					// getUnchecked creates the handler through CacheLoaderAnonymousInnerClass if
					// none is cached and resets the entry's access time.
					XmlRpcRequestHandler handler = ((XmlRpcRequestHandler)outerInstance.cache.getUnchecked(iqRequest.getFrom().ToString()));
					handler.handle((XmlRpcRequestPacket) iqRequest);
				}
				return null;
			}

			private class SupplierAnonymousInnerClass : org.apache.logging.log4j.util.Supplier
			{
				private readonly org.jivesoftware.smack.packet.IQ iqRequest;

				public SupplierAnonymousInnerClass(org.jivesoftware.smack.packet.IQ iqRequest)
				{
					this.iqRequest = iqRequest;
				}

				public object get()
				{
					return iqRequest.toXML().ToObject();
				}
			}
		}

		/// <summary>
		/// Synchronized with startup, so start and stop do not interleave.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal override void shutdownImpl()
		{
			// Listening stops before the handlers are shut down, so no new packets arrive for a
			// handler being stopped.
			running = false;
			stopListening();
			((java.lang.Iterable)cache.asMap().values()).forEach(new ConsumerAnonymousInnerClass());
			// Invalidation fires the removal listener, which calls shutdown on each handler again.
			// A second shutdownNow on an already stopped executor returns an empty list.
			cache.invalidateAll();

			if (myConnection)
			{
				_connector.disconnect();
			}
		}

		private class ConsumerAnonymousInnerClass : java.util.function.Consumer
		{
			public ConsumerAnonymousInnerClass()
			{
			}

			public void accept(object handlerObj)
			{
				((XmlRpcRequestHandler)handlerObj).shutdown();
			}

			public java.util.function.Consumer andThen(java.util.function.Consumer after)
			{
				return java.util.function.Consumer.__DefaultMethods.andThen(this, after);
			}
		}

		/// <summary>
		/// A failed first connection attempt becomes a TRANSPORT_FAILURE RpcException. The server
		/// is still marked running and listening at that point.
		/// </summary>
		protected internal override void startupImpl()
		{
			try
			{
				startup(false);
			}
			catch (XmppConnectionException e)
			{
				throw new RpcException(RpcException.Codes.Server.TRANSPORT_FAILURE, "Could not connect to XMPP server on first try", e);
			}
		}

		/// <summary>
		/// Connection failures are only logged here, so callers are not told about them.
		/// </summary>
		public virtual void startupAsync()
		{
			try
			{
				startup(true);
			}
			catch (XmppConnectionException e)
			{
				log.warn("startupAsync: Asynchronous startup caught exception.", e);
			}
		}

		private static readonly Logger log;
		private readonly bool myConnection;
		private readonly XMPPConnection _connection;
		private readonly XmppConnector _connector;

		public virtual XMPPConnection getConnection()
		{
			return _connection;
		}

		/// <summary>
		/// Derives the server's address from the connection's current user.
		/// </summary>
		public virtual JID getServerAddress()
		{
			return JID.fetchFromConnection(_connection);
		}

		private void stopListening()
		{
			_connection.unregisterIQRequestHandler(iqRequestHandler);
		}

		/// <summary>
		/// With a caller-supplied connection no connecting happens, and only the IQ handler is
		/// registered. A second call while running is a no-op.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void startup(bool asynchronously) //throws de.cyteren.com.xmpp.smack.XmppConnectionException
		{
			if (!running)
			{
				XmppConnectionException connectException = null;
				if (myConnection)
				{
					if (asynchronously)
					{
						log.debug("startup: Xml-rpc server starting in asynchronous mode...");
						_connector.startAsyncConnects();
					}
					else
					{
						log.debug("startup: Xml-rpc server starting in regular mode...");
						try
						{
							_connector.startConnects();
						}
						catch (XmppConnectionException e)
						{
							connectException = e;
						}
					}
				}

				// Start listening even when there was an connecTException (do reconnects async)
				startListening();
				running = true;

				// The exception is thrown only after the running state is set, so a later shutdown
				// still unregisters the handler.
				if (connectException != null)
				{
					throw connectException;
				}
			}
			else
			{
				log.debug("startup: Xml-rpc server is already running.");
			}
		}

		private void startListening()
		{
			_connection.registerIQRequestHandler(iqRequestHandler);
		}

		/// <summary>
		/// Registers XmlRpcPacketProvider as the parser for IQ child elements named query in
		/// RPC_NAMESPACE for all connections.
		/// </summary>
		static XmppXmlRpcServer()
		{
			log = LogManager.getLogger(ikvm.@internal.ClassLiteral<XmppXmlRpcServer>.Value);
			IQProvider provider1 = new XmlRpcPacketProvider();
			ProviderManager.addIQProvider("query", RPC_NAMESPACE, provider1);
		}
	}
}
