/*
 * Connects a client to the UCP services over HTTP XML-RPC. The constructor builds a
 * LoginUrlAuthToken from the host, port, SSL flag, application and login, and registers its
 * callback URL with the optional HttpUcpTransportServer. open then creates the HttpXmlRpcClient,
 * which getUcpRequests uses to build proxies bound to that token. Event listeners are kept by the
 * transport server under the same token, and proxy failures pass through an ExceptionConverter
 * whose listeners the subscribe methods manage.
 */
using IKVM.Attributes;
using java.lang;
using java.security;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.xmlrpc.http;
using System;

namespace de.cyteren.integration.uci.v30.client.transport.http
{
	public class HttpUcpTransport : global::java.lang.Object, UcpTransport
	{
		/// <summary>
		/// This token identifies this client in every proxy, in the transport server's listener
		/// bookkeeping and in the converter cache, and it is fixed for the life of the object.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private LoginUrlAuthToken authToken;

		/// <summary>
		/// May be null. In that case registration throws, unregistration does nothing and close
		/// skips listener removal.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private HttpUcpTransportServer transportServer;

		/// <summary>
		/// open sets this and close clears it; getUcpRequests needs it to be set.
		/// </summary>
		private HttpXmlRpcClient httpXmlRpcClient;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private ExceptionConverter exceptionConverter;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private LoginUrlAuthTokenConverter authTokenConverter;

		[LineNumberTable(new byte[]
		{
			159, 134, 131, 232, 59, 235, 70, 103,
			103, 115, 99, 142
		})]
		internal HttpUcpTransport(HttpUcpTransportServer transportServer, LoginUrlAuthTokenConverter authTokenConverter, string hostname, int port, bool useSSL, string applicationName, string loginId)
		{
			int flag = useSSL ? 1 : 0;
			this.exceptionConverter = new ExceptionConverter();
			this.transportServer = transportServer;
			this.authTokenConverter = authTokenConverter;
			this.authToken = new LoginUrlAuthToken(hostname, port, flag != 0, applicationName, loginId);
			// The callback URL is registered at construction, before open runs, even if no
			// listener is ever added.
			if (transportServer != null)
			{
				transportServer.addCallbackUrl(this.authToken);
			}
		}

		/// <summary>
		/// Removes this token's event listeners, drops the client and evicts the token from the
		/// converter cache. A later open creates a new client.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159, 190, 104, 145, 103, 115
		})]
		public virtual void close()
		{
			if (this.transportServer != null)
			{
				this.transportServer.removeEventsListeners(this.authToken);
			}
			this.httpXmlRpcClient = null;
			this.authTokenConverter.clearFromCache(this.authToken);
		}

		[Throws("de.cyteren.integration.uci.v30.client.UcpConnectionFailedException")]
		[LineNumberTable(new byte[]
		{
			10, 107, 113, 115
		})]
		public virtual void open()
		{
			// Each call makes a new client, replacing any earlier one, and then wires in the token
			// converter and the shared exception converter.
			this.httpXmlRpcClient = new HttpXmlRpcClient();
			this.httpXmlRpcClient.registerAuthTokenConverter(this.authTokenConverter);
			this.httpXmlRpcClient.setExceptionConverter(this.exceptionConverter);
		}

		[LineNumberTable(new byte[]
		{
			20, 110
		})]
		public virtual void subscribeUcpTransportEvents(UcpTransportEvents listener)
		{
			this.exceptionConverter.subscribeEvents(listener);
		}

		[LineNumberTable(new byte[]
		{
			28, 110
		})]
		public virtual void unsubscribeUcpTransportEvents(UcpTransportEvents listener)
		{
			this.exceptionConverter.unsubscribeEvents(listener);
		}

		/// <summary>
		/// Without a transport server there is nowhere to register the listener, so this throws
		/// with TRANSPORT_FAILURE instead of ignoring the call.
		/// </summary>
		[Throws("de.cyteren.integration.uci.v30.client.UcpConnectionFailedException")]
		[Signature("<E:Ljava/lang/Object;>(TE;Ljava/lang/Class<TE;>;)V")]
		[LineNumberTable(new byte[]
		{
			38, 104, 149, 177
		})]
		public virtual void registerUcpEventListener(object listener, Class eventsInterface)
		{
			if (this.transportServer != null)
			{
				this.transportServer.addEventsListener(this.authToken, listener, eventsInterface);
			}
			else
			{
				throw new global::de.cyteren.integration.uci.v30.client.UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "The HTTP transport has not been set up to allow reception of server events.");
			}
		}

		[Signature("<E:Ljava/lang/Object;>(Ljava/lang/Class<TE;>;)V")]
		[LineNumberTable(new byte[]
		{
			51, 104, 148
		})]
		public virtual void unregisterUcpEventListener(Class eventsInterface)
		{
			if (this.transportServer != null)
			{
				this.transportServer.removeEventsListener(this.authToken, eventsInterface);
			}
		}

		/// <summary>
		/// open must have been called first. Unlike the direct transport, a failure here does not
		/// close the transport.
		/// </summary>
		[Throws("de.cyteren.integration.uci.v30.client.UcpConnectionFailedException")]
		[Signature("<R:Ljava/lang/Object;>(Ljava/lang/Class<TR;>;)TR;")]
		[LineNumberTable(new byte[]
		{
			63, 127, 9, 97, 113
		})]
		public virtual object getUcpRequests(Class requestsInterface)
		{
			object result;
			try
			{
				result = this.httpXmlRpcClient.createRpcProxy(requestsInterface, this.authToken);
			}
			catch (global::de.cyteren.com.rpc.RpcException e)
			{
				// The message ends with the interface's fully qualified name from getName, for
				// example "Could not create XML-RPC proxy for interface " followed by that name.
				throw new global::de.cyteren.integration.uci.v30.client.UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, new StringBuilder().append("Could not create XML-RPC proxy for interface ").append(requestsInterface.getName()).toString(), e);
			}
			return result;
		}
	}
}
