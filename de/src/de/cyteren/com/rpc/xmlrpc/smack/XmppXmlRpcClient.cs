/*
 * Runs the XML-RPC client side over XMPP, either building and owning a connector that makes its
 * own connection or borrowing a connection the caller already holds. open and close start and stop
 * only an owned connector and track an opened flag, so a borrowed connection is used but never
 * connected or disconnected here. Server addresses are JIDs. They are given directly as a default
 * token, or as a user and resource resolved against the connection's own domain when needed.
 * Outgoing calls go to a request processor built around that same connection.
 */
namespace de.cyteren.com.rpc.xmlrpc.smack
{

	[global::IKVM.Attributes.Signature("Lde/cyteren/com/rpc/client/RpcClientBase<Lde/cyteren/com/rpc/xmlrpc/smack/JID;>;")]
	public class XmppXmlRpcClient : global::de.cyteren.com.rpc.client.RpcClientBase
	{
		private static global::org.apache.logging.log4j.Logger log;
		/// <summary>
		/// Set only by the createConnection overloads. It stays null for a client built around an
		/// existing connection, which makes open and close skip any connect or disconnect.
		/// </summary>
		private global::de.cyteren.com.xmpp.smack.XmppConnector _connector;
		private global::org.jivesoftware.smack.XMPPConnection _connection;
		/// <summary>
		/// Guards open and close against repeats; both read and write it inside synchronized
		/// methods.
		/// </summary>
		private bool opened;
		/// <summary>
		/// User name and resource of the default server, kept as a pair for
		/// createDefaultServerTransportToken. An empty user name means no pair is set.
		/// </summary>
		private string defaultXmlRpcServerXmppUserName;
		private string defaultXmlRpcServerXmppResource;

		static XmppXmlRpcClient()
		{
			log = global::org.apache.logging.log4j.LogManager.getLogger(typeof(global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcClient));
			// Runs once, when the type is first initialized, and registers XmlRpcPacketProvider in
			// Smack's process-wide provider table for IQs with a "query" element in the
			// jabber:iq:rpc namespace.
			global::org.jivesoftware.smack.provider.ProviderManager.addIQProvider("query", "jabber:iq:rpc", new global::de.cyteren.com.xmpp.smack.XmlRpcPacketProvider());
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void close()
		{
			// Only a client marked open is closed. The flag is cleared before disconnecting, so
			// the client counts as closed even if disconnect throws.
			if (opened)
			{
				opened = false;
				if (_connector != null)
				{
					_connector.disconnect();
				}

				log.debug("XmppXmlRpcClient closed.");
			}
			else
			{
				log.debug("XmppXmlRpcClient is not open.");
			}
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "org.jxmpp.stringprep.XmppStringprepException" })]
		public static global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcClient createWithNewConnection(global::de.cyteren.com.xmpp.smack.XmppConnectionSettings xmppConnectionSettings)
		{
			return new global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcClient(xmppConnectionSettings);
		}

		public virtual void setDefaultServerTransportToken(global::de.cyteren.com.rpc.xmlrpc.smack.JID defaultServerTransportToken)
		{
			base.setDefaultServerTransportToken(defaultServerTransportToken);
			// A null token also drops any user/resource pair, leaving no default server at all. A
			// non-null token leaves the pair as it is.
			if (defaultServerTransportToken == null)
			{
				defaultXmlRpcServerXmppResource = null;
				defaultXmlRpcServerXmppUserName = null;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "org.jxmpp.stringprep.XmppStringprepException" })]
		private void createConnection(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			_connector = new global::de.cyteren.com.xmpp.smack.XmppConnector(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL, xmppAutoReconnect, xmppSendPresence, null);
			_connection = _connector.getConnection();
		}

		public virtual void setDefaultXmlRpcServerJid(string xmlRpcServerXmppUserName, string xmlRpcServerXmppResource)
		{
			defaultXmlRpcServerXmppResource = xmlRpcServerXmppResource;
			defaultXmlRpcServerXmppUserName = xmlRpcServerXmppUserName;
			// Calls the base setter directly, not the override above, because the override would
			// null the two fields just stored when given null.
			base.setDefaultServerTransportToken(null);
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.com.xmpp.smack.XmppConnectionException" })]
		public virtual void open()
		{
			open(false);
		}

		public virtual global::org.jivesoftware.smack.XMPPConnection getConnection()
		{
			return _connection;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "org.jxmpp.stringprep.XmppStringprepException" })]
		private void createConnection(global::de.cyteren.com.xmpp.smack.XmppConnectionSettings xmppConnectionSettings)
		{
			_connector = new global::de.cyteren.com.xmpp.smack.XmppConnector(xmppConnectionSettings);
			_connection = _connector.getConnection();
		}

		private void setConnection(global::org.jivesoftware.smack.XMPPConnection xmppConnection)
		{
			global::org.apache.commons.lang3.Validate.notNull(xmppConnection, "xmppConnection=null", new object[] {  });
			_connection = xmppConnection;
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "org.jxmpp.stringprep.XmppStringprepException" })]
		private XmppXmlRpcClient(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence) : base()
		{
			opened = false;
			createConnection(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL, xmppAutoReconnect, xmppSendPresence);
			log.trace("XmppXmlRpcClient created.");
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "org.jxmpp.stringprep.XmppStringprepException" })]
		private XmppXmlRpcClient(global::de.cyteren.com.xmpp.smack.XmppConnectionSettings xmppConnectionSettings) : base()
		{
			opened = false;
			global::org.apache.commons.lang3.Validate.notNull(xmppConnectionSettings, "xmppConnectionSettings=null", new object[] {  });
			createConnection(xmppConnectionSettings);
			log.trace("XmppXmlRpcClient created.");
		}

		private XmppXmlRpcClient(global::org.jivesoftware.smack.XMPPConnection xmppConnection) : base()
		{
			opened = false;
			global::org.apache.commons.lang3.Validate.notNull(xmppConnection, "xmppConnection=null", new object[] {  });
			setConnection(xmppConnection);
			log.trace("XmppXmlRpcClient created.");
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		private global::de.cyteren.com.rpc.xmlrpc.smack.JID determineJidFromConnection(global::org.jivesoftware.smack.XMPPConnection xmppConnection, string xmlRpcServerXmppUserName, string xmlRpcServerXmppResource)
		{
			global::de.cyteren.com.rpc.xmlrpc.smack.JID serverTransportToken = global::de.cyteren.com.rpc.xmlrpc.smack.JID.createJidForTarget(xmppConnection, xmlRpcServerXmppUserName, xmlRpcServerXmppResource);
			if (serverTransportToken == null)
			{
				// Raised when the connection reports no user, because the server address borrows
				// that connection's domain. An empty server user name fails earlier, inside
				// createJidForTarget.
				throw new global::de.cyteren.com.rpc.RpcException(- 101, "Unable to determine server JID: XMPPConnection has never been established for this XmppXmlRpcClient.");
			}

			return serverTransportToken;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.com.xmpp.smack.XmppConnectionException" })]
		private void open(bool @async)
		{
			if (!opened)
			{
				try
				{
					// A client on a borrowed connection has no connector, so opening it only sets
					// the flag.
					if (_connector != null)
					{
						// openAsync takes the startAsyncConnects path, and open() takes
						// startConnects.
						if (@async)
						{
							_connector.startAsyncConnects();
						}
						else
						{
							_connector.startConnects();
						}
					}
				}
				finally
				{
					// Runs in finally, so the client is marked open even when a connect call
					// throws. A later open then only logs "already open" until close runs, while
					// the exception itself still propagates.
					opened = true;
					log.debug("XmppXmlRpcClient opened.");
				}
			}
			else
			{
				log.debug("XmppXmlRpcClient is already open.");
			}
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		protected internal override global::de.cyteren.com.rpc.xmlrpc.smack.JID createDefaultServerTransportToken()
		{
			// Without a stored user name there is no default server, and null is returned.
			// Otherwise the address is built now from the connection's current domain, so it
			// throws RpcException if the connection has no user yet.
			if (global::org.apache.commons.lang3.StringUtils.isEmpty(defaultXmlRpcServerXmppUserName))
			{
				return null;
			}

			return determineJidFromConnection(_connection, defaultXmlRpcServerXmppUserName, defaultXmlRpcServerXmppResource);
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "org.jxmpp.stringprep.XmppStringprepException" })]
		public static global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcClient createWithNewConnection(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			return new global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcClient(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL, xmppAutoReconnect, xmppSendPresence);
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "org.jxmpp.stringprep.XmppStringprepException" })]
		public static global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcClient createWithNewConnectionAndDefaultServer(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence, global::de.cyteren.com.rpc.xmlrpc.smack.JID defaultServerToken)
		{
			// Checked before the constructor runs, so a null token fails without creating a
			// connector.
			global::org.apache.commons.lang3.Validate.notNull(defaultServerToken, "defaultServerToken=null", new object[] {  });
			global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcClient xmppXmlRpcClient = new global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcClient(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL, xmppAutoReconnect, xmppSendPresence);
			xmppXmlRpcClient.setDefaultServerTransportToken(defaultServerToken);
			return xmppXmlRpcClient;
		}

		public static global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcClient createWithExistingConnection(global::org.jivesoftware.smack.XMPPConnection xmppConnection)
		{
			return new global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcClient(xmppConnection);
		}

		public static global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcClient createWithExistingConnectionAndDefaultServer(global::org.jivesoftware.smack.XMPPConnection xmppConnection, global::de.cyteren.com.rpc.xmlrpc.smack.JID defaultServerToken)
		{
			// As in the new-connection variant, a null token is rejected before the client is
			// built.
			global::org.apache.commons.lang3.Validate.notNull(defaultServerToken, "defaultServerToken=null", new object[] {  });
			global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcClient xmppXmlRpcClient = new global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcClient(xmppConnection);
			xmppXmlRpcClient.setDefaultServerTransportToken(defaultServerToken);
			return xmppXmlRpcClient;
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[global::IKVM.Attributes.Signature("<P:Ljava/lang/Object;>(Ljava/lang/Class<TP;>;Ljava/lang/String;Ljava/lang/String;)TP;")]
		public virtual object createRpcProxy(global::java.lang.Class interfaceClass, string xmlRpcServerXmppUserName, string xmlRpcServerXmppResource)
		{
			// Resolves the server address against this client's connection domain, then delegates
			// to the two-argument createRpcProxy with that token.
			global::de.cyteren.com.rpc.xmlrpc.smack.JID serverTransportToken = determineJidFromConnection(_connection, xmlRpcServerXmppUserName, xmlRpcServerXmppResource);
			return createRpcProxy(interfaceClass, (global::de.cyteren.com.rpc.common.RpcTransportToken)serverTransportToken);
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[global::IKVM.Attributes.Signature("<P:Ljava/lang/Object;X::Lde/cyteren/com/rpc/services/RpcAgent<TP;>;>(Ljava/lang/String;Ljava/lang/Class<TX;>;Ljava/lang/String;Ljava/lang/String;)TX;")]
		public virtual global::de.cyteren.com.rpc.services.RpcAgent createRpcAgent(string serviceName, global::java.lang.Class agentClass, string xmlRpcServerXmppUserName, string xmlRpcServerXmppResource)
		{
			// Uses the same resolution as createRpcProxy. An empty user name or a connection
			// without a user throws before any agent is made.
			global::de.cyteren.com.rpc.xmlrpc.smack.JID serverTransportToken = determineJidFromConnection(_connection, xmlRpcServerXmppUserName, xmlRpcServerXmppResource);
			return createRpcAgent(serviceName, agentClass, (global::de.cyteren.com.rpc.common.RpcTransportToken)serverTransportToken);
		}

		public virtual void openAsync()
		{
			try
			{
				// Connect failures are only logged as warnings and not rethrown. Because of open's
				// finally block, the client is still marked open.
				open(true);
			}
			catch (global::de.cyteren.com.xmpp.smack.XmppConnectionException xce)
			{
				log.warn("Asynchronous open caught exception.", xce);
			}
		}

		public virtual global::de.cyteren.com.rpc.xmlrpc.smack.JID getJid()
		{
			// Returns the bare address of the logged-in account, or null before login; the
			// connection's resource is not part of it.
			return global::de.cyteren.com.rpc.xmlrpc.smack.JID.fetchFromConnection(_connection);
		}

		[global::IKVM.Attributes.Signature("()Lde/cyteren/com/rpc/client/OutgoingRequestProcessor<Lde/cyteren/com/rpc/xmlrpc/smack/JID;>;")]
		protected internal override global::de.cyteren.com.rpc.client.OutgoingRequestProcessor createOutgoingRequestProcessor()
		{
			// Builds the processor around this client's connection, whether borrowed or owned. The
			// field is assigned only during construction, so every processor shares that one
			// connection.
			return new global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcOutgoingRequestProcessor(_connection);
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public override void setDefaultServerTransportToken(global::de.cyteren.com.rpc.common.RpcTransportToken token)
		{
			// Typed bridge for the base class. The token is cast to JID, so a token of any other
			// type throws InvalidCastException. A null token goes through the JID setter, which
			// also clears the stored user/resource pair.
			this.setDefaultServerTransportToken((global::de.cyteren.com.rpc.xmlrpc.smack.JID)token);
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected internal virtual global::de.cyteren.com.rpc.common.RpcTransportToken createDefaultServerTransportTokenAsTransportToken()
		{
			// Bridge that returns the JID-typed default token as a plain RpcTransportToken.
			return this.createDefaultServerTransportToken();
		}
	}

}
