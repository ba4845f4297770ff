/*
 * Carries UCI requests and events over one XMPP connection. An XML-RPC client opened by open()
 * serves the request proxies returned by getUcpRequests. An XML-RPC server on that same connection
 * dispatches incoming event calls to the listeners held in rpcObjectRegistry. The server runs only
 * while the client is open and at least one listener is registered, and whichever of open and
 * registration happens last starts it. Any failure while opening closes everything, including the
 * listener registry, and rethrows as UcpConnectionFailedException.
 */
using System;
using System.Runtime.CompilerServices;
using com.google.common.@base;
using com.google.common.collect;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.xmlrpc.smack;
using de.cyteren.com.xmpp.smack;
using de.cyteren.integration.uci.v30.client;
using de.cyteren.integration.uci.v30.client.transport;
using de.cyteren.security.auth;
using IKVM.Attributes;
using IKVM.Runtime;
using org.jxmpp.stringprep;

namespace de.cyteren.integration.uci.v30.client.transport.xmpp
{
	public partial class XmppUcpTransport : global::java.lang.Object, UcpTransport
	{
		/// <summary>
		/// User and resource of the default server address that request calls go to; set on every
		/// new client.
		/// </summary>
		private const string UCI_XMPP_USER = "cyteren.xmpp.uci";

		private const string UCI_XMPP_RESOURCE = "CYTEREN";

		private XmppConnectionSettings xmppConnectionSettings;

		/// <summary>
		/// Never replaced. Each client this transport opens uses it, and transport-event listeners
		/// subscribe here, so subscriptions persist across close and reopen.
		/// </summary>
		private readonly ExceptionConverter exceptionConverter;

		/// <summary>
		/// Listener objects keyed by their events interface. The server dispatches into it, and
		/// close() empties it.
		/// </summary>
		private RpcObjectRegistry rpcObjectRegistry;

		/// <summary>
		/// Null whenever the transport is closed; ensureOpen treats null as not open.
		/// </summary>
		private XmppXmlRpcClient xmppXmlRpcClient;

		// Receives the server's event calls over the client's connection while listeners are
		// registered; null otherwise.
		private XmppXmlRpcServer xmppXmlRpcServer;

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual void registerUcpEventListener(object listener, global::java.lang.Class eventsInterface)
		{
			// Registered first so that a server started now, or later by open(), finds the
			// listener. While the client is closed, starting the server waits for open().
			rpcObjectRegistry.registerRpcObject(listener, eventsInterface);
			if (xmppXmlRpcClient != null)
			{
				openServer();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual void unregisterUcpEventListener(global::java.lang.Class eventsInterface)
		{
			rpcObjectRegistry.unregisterRpcObject(eventsInterface);
			// Removing the last listener stops the server, while the client stays open.
			if (rpcObjectRegistry.isEmpty())
			{
				closeServer();
			}
		}

		[LineNumberTable(new byte[] { 124, 134, 127, 3, 97, 113 })]
		public virtual object getUcpRequests(global::java.lang.Class requestsInterface)
		{
			// Throws IllegalStateException before open() or after close().
			ensureOpen();
			try
			{
				return xmppXmlRpcClient.createRpcProxy(requestsInterface);
			}
			catch (RpcException ex)
			{
				string str = new global::java.lang.StringBuilder().append("Could not create XML-RPC proxy for interface ").append(requestsInterface.getName()).toString();
				// The RpcException is wrapped as a transport failure that names the interface.
				throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, str, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void subscribeUcpTransportEvents(UcpTransportEvents listener)
		{
			exceptionConverter.subscribeEvents(listener);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void unsubscribeUcpTransportEvents(UcpTransportEvents listener)
		{
			exceptionConverter.unsubscribeEvents(listener);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal XmppUcpTransport(string xmppServerName, string xmppServerIp, int xmppServerPort, bool xmppTlsSupported, string xmppUser, string xmppPassword)
		{
			exceptionConverter = new ExceptionConverter();
			rpcObjectRegistry = new RpcObjectRegistry();
			xmppConnectionSettings = new XmppConnectionSettings(xmppUser, xmppServerName, xmppPassword, xmppServerIp, xmppServerIp, xmppServerPort, true, false, xmppTlsSupported, new DisabledXmppSSLContextSupport());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal XmppUcpTransport(ApplicationConnectionSettings appConnectionSettings, string xmppUser, string xmppPassword)
		{
			exceptionConverter = new ExceptionConverter();
			rpcObjectRegistry = new RpcObjectRegistry();
			xmppConnectionSettings = new XmppConnectionSettings(appConnectionSettings, new XmppUserConnectionSettings(xmppUser, xmppPassword, true, false));
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] { 34, 134, 109, 136 })]
		public virtual void open()
		{
			// Calling open again is harmless: openClient does nothing when a client exists, and
			// openServer likewise when a server exists.
			openClient();
			// Listeners registered while the transport was closed get their server here.
			if (!rpcObjectRegistry.isEmpty())
			{
				openServer();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			42, 139, 145, 112, 117, 255, 10, 83, 229, 46,
			97, 102, 98, 151, 98, 162, 194, 114, 98, 102,
			211
		})]
		private void openClient()
		{
			if (xmppXmlRpcClient == null)
			{
				try
				{
					xmppXmlRpcClient = XmppXmlRpcClient.createWithNewConnection(xmppConnectionSettings);
					xmppXmlRpcClient.setExceptionConverter(exceptionConverter);
					// Gives the client a default recipient for the request calls it makes.
					xmppXmlRpcClient.setDefaultXmlRpcServerJid(UCI_XMPP_USER, UCI_XMPP_RESOURCE);
					xmppXmlRpcClient.open();
				}
				catch (XmppConnectionException ex)
				{
					// Releases any partly built client and clears the listener registry before the
					// error is raised.
					close();
					// Maps the connection error code: 2 and 3 pass through unchanged, and any
					// other code becomes 1, so code 5 is reported as 1.
					int code = 1;
					switch (ex.getCode())
					{
					case 2:
						code = 2;
						break;
					case 3:
						code = 3;
						break;
					}
					throw new UcpConnectionFailedException(code, "Could not start XMPP transport.", ex);
				}
				catch (XmppStringprepException ex)
				{
					close();
					// A malformed XMPP address is reported as a transport failure.
					throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Could not start XMPP transport.", ex);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] { 4, 102, 134, 109 })]
		public virtual void close()
		{
			// The server goes first because it runs on the client's connection.
			closeServer();
			closeClient();
			// After close, a later open() starts no server until listeners are registered again.
			rpcObjectRegistry.clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			72, 102, 139, 118, 113, 253, 69, 226, 60, 97,
			102, 210
		})]
		private void openServer()
		{
			// Throws when no client is open, since the server has no connection of its own.
			ensureOpen();
			if (xmppXmlRpcServer == null)
			{
				try
				{
					// Reuses the client's connection rather than opening a second one.
					xmppXmlRpcServer = XmppXmlRpcServer.createWithExistingConnection(xmppXmlRpcClient.getConnection());
					xmppXmlRpcServer.setRegistry(rpcObjectRegistry);
					xmppXmlRpcServer.startup();
				}
				catch (RpcException ex)
				{
					// This also closes the client and drops every registered listener.
					close();
					throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Could not create XML-RPC server", ex);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 23, 104, 107, 135 })]
		private void closeClient()
		{
			if (xmppXmlRpcClient != null)
			{
				xmppXmlRpcClient.close();
				// Nulling the field lets a later openClient build a fresh client and makes
				// ensureOpen fail in the meantime.
				xmppXmlRpcClient = null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			11, 136, 209, 103, 38, 103, 226, 60, 161, 103,
			130
		})]
		private void closeServer()
		{
			if (xmppXmlRpcServer != null)
			{
				try
				{
					// Any RpcException from shutdown is ignored, and finally clears the field
					// either way. close() therefore still reaches the client, and a later
					// openServer builds a new server.
					xmppXmlRpcServer.shutdown();
				}
				catch (RpcException)
				{
				}
				finally
				{
					xmppXmlRpcServer = null;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 87, 104, 144 })]
		private void ensureOpen()
		{
			if (xmppXmlRpcClient == null)
			{
				throw new global::java.lang.IllegalStateException("This UcpTransport is not open");
			}
		}
	}
}
