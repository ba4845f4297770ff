/*
 * Connects a client to the UCP services through the direct RPC classes. open builds an RpcClient
 * whose tokens name the default server, the callback server and a credential derived from the
 * login and password; getUcpRequests then creates proxies from that client. A callback RpcServer
 * is created and started only when the first event listener is registered, and is shut down once
 * its registry becomes empty. Proxy failures flow through the shared ExceptionConverter, whose
 * listeners are managed through subscribeUcpTransportEvents and unsubscribeUcpTransportEvents.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.security;
using org.apache.logging.log4j;
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.integration.uci.v30.client.transport.direct
{
	public class DirectUcpTransport : global::java.lang.Object, global::de.cyteren.integration.uci.v30.client.transport.UcpTransport
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Logger log;

		/// <summary>
		/// createClient uses the same text as a literal when it builds the default-server token.
		/// </summary>
		private const string UCI_DIRECT_SERVER_NAME = "cyteren.direct.uci";

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string applicationName;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string loginId;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string password;

		/// <summary>
		/// This stays null until registerUcpEventListener runs, and closeServer sets it back to
		/// null, so a null check here means no server exists.
		/// </summary>
		[Signature("Lde/cyteren/com/rpc/server/RpcServer<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
		private global::de.cyteren.com.rpc.server.RpcServer directRpcServer;

		/// <summary>
		/// This stays null until open runs, and getUcpRequests depends on it being set.
		/// </summary>
		[Signature("Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
		private global::de.cyteren.com.rpc.client.RpcClient directRpcClient;

		/// <summary>
		/// Shared with the client through setExceptionConverter, so listeners subscribed here are
		/// told about failures of this transport's proxies.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private global::de.cyteren.integration.uci.v30.client.transport.ExceptionConverter exceptionConverter;

		[LineNumberTable(new byte[]
		{
			159, 190, 8, 171, 103, 103, 103
		})]
		internal DirectUcpTransport(string applicationName, string loginId, string password)
		{
			// The constructor only stores values; no client exists until open, and no server until
			// registerUcpEventListener.
			this.exceptionConverter = new global::de.cyteren.integration.uci.v30.client.transport.ExceptionConverter();
			this.applicationName = applicationName;
			this.loginId = loginId;
			this.password = password;
		}

		/// <summary>
		/// Shuts down the callback server if one exists. A failed shutdown is only logged.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			14, 139, 216, 103, 38, 103, 228, 60,
			97, 148, 103, 35, 98, 130
		})]
		private void closeServer()
		{
			if (this.directRpcServer != null)
			{
				try
				{
					this.directRpcServer.shutdown();
				}
				catch (global::de.cyteren.com.rpc.RpcException e)
				{
					DirectUcpTransport.log.info("close: Could not shut down directRpcServer.", e);
				}
				finally
				{
					// Because this runs in finally, a server that failed to shut down is still
					// dropped, and the next registration creates a new one.
					this.directRpcServer = null;
				}
			}
		}

		/// <summary>
		/// Only drops the reference; the next open builds a fresh client through createClient.
		/// </summary>
		private void closeClient()
		{
			if (this.directRpcClient != null)
			{
				this.directRpcClient = null;
			}
		}

		/// <summary>
		/// Builds the name from the application and login; for example, application "app" and login
		/// "user1" give "app/user1". Both createServer and createClient use this name.
		/// </summary>
		[LineNumberTable(114)]
		private string getCallbackServerName()
		{
			return new StringBuilder().append(this.applicationName).append("/").append(this.loginId).toString();
		}

		/// <summary>
		/// Does nothing if a client already exists, so repeated open calls keep the first client.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			32, 107, 134, 108, 191, 66, 2, 97,
			144, 110, 108, 143, 145
		})]
		private void createClient()
		{
			if (this.directRpcClient == null)
			{
				string text = "";
				string text2;
				try
				{
					text2 = global::de.cyteren.integration.uci.v30.client.utils.EncryptionUtils.encryptFromString(this.password);
					// The credential is the login, a colon, and then the encryption of the login,
					// an asterisk and the encrypted password, so the password passes through
					// encryptFromString twice in nested form.
					text = new StringBuilder().append(this.loginId).append(":").append(global::de.cyteren.integration.uci.v30.client.utils.EncryptionUtils.encryptFromString(new StringBuilder().append(this.loginId).append("*").append(text2).toString())).toString();
				}
				catch (NoSuchAlgorithmException ex)
				{
					// If the algorithm is missing, the error is logged and the client is still
					// built, with the credential left at its initial value.
					NoSuchAlgorithmException e = ex;
					DirectUcpTransport.log.error(e.getMessage());
				}
				global::de.cyteren.com.rpc.direct.DirectTransportToken token = new global::de.cyteren.com.rpc.direct.DirectTransportToken(this.getCallbackServerName(), text);
				global::de.cyteren.com.rpc.direct.DirectTransportToken token2 = new global::de.cyteren.com.rpc.direct.DirectTransportToken("cyteren.direct.uci");
				// The default-server token is passed first; the token carrying the callback name
				// and credential is passed second.
				this.directRpcClient = global::de.cyteren.com.rpc.direct.DirectRpcClient.createWithDefaultAndCallbackServer(token2, token);
				// Registers the shared converter so that proxy failures are reported to listeners
				// and converted before they reach callers.
				this.directRpcClient.setExceptionConverter(this.exceptionConverter);
			}
		}

		/// <summary>
		/// Creates the callback server on first use with an empty object registry, and starts it if
		/// it is not running. An RpcException from either step becomes a
		/// UcpConnectionFailedException with TRANSPORT_FAILURE.
		/// </summary>
		[Throws("de.cyteren.integration.uci.v30.client.UcpConnectionFailedException")]
		[LineNumberTable(new byte[]
		{
			50, 104, 113, 144, 109, 253, 69, 226,
			61, 97, 178
		})]
		private void createServer()
		{
			try
			{
				if (this.directRpcServer == null)
				{
					this.directRpcServer = global::de.cyteren.com.rpc.direct.DirectRpcServer.createWithServerName(this.getCallbackServerName());
					this.directRpcServer.setRegistry(new global::de.cyteren.com.rpc.server.RpcObjectRegistry());
				}
				// This check is separate from creation, so a server whose earlier startup failed
				// is started again on the next call.
				if (!this.directRpcServer.isRunning())
				{
					this.directRpcServer.startup();
				}
			}
			catch (global::de.cyteren.com.rpc.RpcException e)
			{
				throw new global::de.cyteren.integration.uci.v30.client.UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Could not create RPC server", e);
			}
		}

		/// <summary>
		/// Synchronized on the instance. It shuts down the callback server before dropping the
		/// client, and it can be called repeatedly because both steps do nothing when there is
		/// nothing to close.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
		{
			9, 102, 104
		})]
		public virtual void close()
		{
			this.closeServer();
			this.closeClient();
		}

		/// <summary>
		/// Only creates the client; registerUcpEventListener creates the callback server later,
		/// when it is needed.
		/// </summary>
		[Throws("de.cyteren.integration.uci.v30.client.UcpConnectionFailedException")]
		[LineNumberTable(new byte[]
		{
			72, 104
		})]
		public virtual void open()
		{
			this.createClient();
		}

		[LineNumberTable(new byte[]
		{
			80, 110
		})]
		public virtual void subscribeUcpTransportEvents(global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents listener)
		{
			this.exceptionConverter.subscribeEvents(listener);
		}

		[LineNumberTable(new byte[]
		{
			88, 110
		})]
		public virtual void unsubscribeUcpTransportEvents(global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents listener)
		{
			this.exceptionConverter.unsubscribeEvents(listener);
		}

		/// <summary>
		/// Makes sure the callback server exists and is running, then registers the listener in its
		/// registry under the given events interface.
		/// </summary>
		[Throws("de.cyteren.integration.uci.v30.client.UcpConnectionFailedException")]
		[Signature("<E:Ljava/lang/Object;>(TE;Ljava/lang/Class<TE;>;)V")]
		[LineNumberTable(new byte[]
		{
			98, 134, 117
		})]
		public virtual void registerUcpEventListener(object listener, Class eventsInterface)
		{
			this.createServer();
			this.directRpcServer.getRegistry().registerRpcObject(listener, eventsInterface);
		}

		/// <summary>
		/// Does nothing if no server exists. Otherwise it removes the object for the interface and,
		/// once the registry is empty, shuts the server down so that the next registration starts a
		/// new one.
		/// </summary>
		[Signature("<E:Ljava/lang/Object;>(Ljava/lang/Class<TE;>;)V")]
		[LineNumberTable(new byte[]
		{
			108, 104, 146, 114, 168
		})]
		public virtual void unregisterUcpEventListener(Class eventsInterface)
		{
			if (directRpcServer != null)
			{
				this.directRpcServer.getRegistry().unregisterRpcObject(eventsInterface);
				if (this.directRpcServer.getRegistry().isEmpty())
				{
					this.closeServer();
				}
			}
		}

		/// <summary>
		/// open must have been called first, because directRpcClient is used here without a null
		/// check.
		/// </summary>
		[Throws("de.cyteren.integration.uci.v30.client.UcpConnectionFailedException")]
		[Signature("<R:Ljava/lang/Object;>(Ljava/lang/Class<TR;>;)TR;")]
		[LineNumberTable(new byte[]
		{
			124, 127, 3, 97, 102
		})]
		public virtual object getUcpRequests(Class requestsInterface)
		{
			object result;
			try
			{
				result = this.directRpcClient.createRpcProxy(requestsInterface);
			}
			catch (global::de.cyteren.com.rpc.RpcException e)
			{
				// A proxy-creation failure closes the whole transport, both server and client,
				// before it is reported, so the caller must call open again before making further
				// requests.
				this.close();
				throw new global::de.cyteren.integration.uci.v30.client.UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Could not create RPC proxy", e);
			}
			return result;
		}

		/// <summary>
		/// A single logger serves every instance and records server shutdown and encryption errors.
		/// </summary>
		[LineNumberTable(34)]
		static DirectUcpTransport()
		{
			DirectUcpTransport.log = LogManager.getLogger(ClassLiteral<DirectUcpTransport>.Value);
		}
	}
}
