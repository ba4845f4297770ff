using de.cyteren.com.xmpp.smack;
using org.apache.commons.lang3;

namespace de.cyteren.integration.uci.v30.client.transport.xmpp
{
	/// <summary>
	/// Makes the XMPP transports, one per login, for a UciProxyFactory: either from the XMPP
	/// server's name, address, port and TLS use, or from the connection settings that the
	/// application shares with its own XMPP connection.
	/// </summary>
	public class XmppUcpTransportFactory : UcpTransportFactory
	{
		private string xmppServerName;

		private string xmppServerIp;

		private int xmppServerPort;

		private bool xmppTlsSupported;

		private ApplicationConnectionSettings appConnectionSettings;

		public XmppUcpTransportFactory(string xmppServerName, string xmppServerIp, int xmppServerPort, bool xmppTlsSupported)
		{
			Validate.notEmpty(global::java.lang.CharSequence.Cast(xmppServerName), "xmppServerName=empty", new object[0]);
			Validate.notEmpty(global::java.lang.CharSequence.Cast(xmppServerIp), "xmppServerIp=empty", new object[0]);
			if (xmppServerPort <= 0)
			{
				throw new global::java.lang.IllegalArgumentException("xmppServerPort must not be less or equal to zero");
			}
			this.xmppServerName = xmppServerName;
			this.xmppServerIp = xmppServerIp;
			this.xmppServerPort = xmppServerPort;
			this.xmppTlsSupported = xmppTlsSupported;
		}

		public XmppUcpTransportFactory(ApplicationConnectionSettings appConnectionSettings)
		{
			Validate.notNull((object)appConnectionSettings, "appConnectionSettings=null", new object[0]);
			this.appConnectionSettings = appConnectionSettings;
		}

		public override UcpTransport createUcpTransport(string loginId, string password)
		{
			if (appConnectionSettings != null)
			{
				return new XmppUcpTransport(appConnectionSettings, loginId, password);
			}
			return new XmppUcpTransport(xmppServerName, xmppServerIp, xmppServerPort, xmppTlsSupported, loginId, password);
		}

		/// <summary>
		/// Reads the factory from the properties xmppUcpTransportFactory.serverName, .serverIp,
		/// .serverPort and .tlsSupported, like the HTTP transport's configurator; it is named in
		/// ucpTransportFactory.configuratorClass.
		/// </summary>
		public class Configurator : global::java.lang.Object, UcpTransportFactory.Configurator
		{
			private const string SERVER_NAME_PROPERTY = "xmppUcpTransportFactory.serverName";

			private const string SERVER_IP_PROPERTY = "xmppUcpTransportFactory.serverIp";

			private const string SERVER_PORT_PROPERTY = "xmppUcpTransportFactory.serverPort";

			private const string TLS_SUPPORTED_PROPERTY = "xmppUcpTransportFactory.tlsSupported";

			public Configurator()
			{
			}

			public virtual UcpTransportFactory configureFromMap(global::java.util.Map configuration)
			{
				string serverName = (string)configuration.get(SERVER_NAME_PROPERTY);
				string serverIp = (string)configuration.get(SERVER_IP_PROPERTY);
				string serverPortText = (string)configuration.get(SERVER_PORT_PROPERTY);
				string tlsSupportedText = (string)configuration.get(TLS_SUPPORTED_PROPERTY);
				if (StringUtils.isEmpty(global::java.lang.CharSequence.Cast(serverName)))
					throw new UciProxyConfigurationFailedException("configuration property xmppUcpTransportFactory.serverName is not set");
				if (StringUtils.isEmpty(global::java.lang.CharSequence.Cast(serverIp)))
					throw new UciProxyConfigurationFailedException("configuration property xmppUcpTransportFactory.serverIp is not set");
				if (StringUtils.isEmpty(global::java.lang.CharSequence.Cast(serverPortText)))
					throw new UciProxyConfigurationFailedException("configuration property xmppUcpTransportFactory.serverPort is not set");
				int serverPort;
				try
				{
					serverPort = global::java.lang.Integer.parseInt(serverPortText);
				}
				catch (global::java.lang.NumberFormatException)
				{
					throw new UciProxyConfigurationFailedException("configuration property xmppUcpTransportFactory.serverPort is not set to a port number");
				}
				if (StringUtils.isEmpty(global::java.lang.CharSequence.Cast(tlsSupportedText)))
					throw new UciProxyConfigurationFailedException("configuration property xmppUcpTransportFactory.tlsSupported is not set");
				bool tlsSupported = global::java.lang.Boolean.parseBoolean(tlsSupportedText);
				return new XmppUcpTransportFactory(serverName, serverIp, serverPort, tlsSupported);
			}
		}
	}
}
