/*
 * Builds HttpUcpTransport instances that share one server address, SSL flag and auth-token
 * converter, one transport per login. The short constructor leaves the transport server null. The
 * longer one also creates an HttpUcpTransportServer bound to an application host and port, using
 * the same converter. The nested Configurator reads these settings from a string map, validates
 * them and chooses between the two constructors depending on whether an application host is
 * configured.
 */
using de.cyteren.integration.uci.v30.client.transport.http;
using java.lang;
using java.util;
using org.apache.commons.lang3;

namespace de.cyteren.integration.uci.v30.client.transport.http
{


  public class HttpUcpTransportFactory : UcpTransportFactory
  {


    /// <summary>
    /// Null when the factory is built without an application host; that null is passed to every
    /// transport created.
    /// </summary>
    private HttpUcpTransportServer transportCommons;

    private string serverHost;

		private int serverPort;

		private bool useSsl;


    /// <summary>
    /// One instance shared by the server, if any, and by every transport this factory creates.
    /// </summary>
    private LoginUrlAuthTokenConverter authTokenConverter;

		public HttpUcpTransportFactory(string serverHost, int serverPort, bool useSsl)
		{
			// num is 1 or 0 and is compared with 0 below, so the stored flag equals useSsl as
			// given.
			byte num = useSsl ? (byte) 1 : (byte) 0;
			authTokenConverter = new LoginUrlAuthTokenConverter();
			this.serverHost = serverHost;
			this.serverPort = serverPort;
			this.useSsl = num != (byte)0;
			transportCommons = (HttpUcpTransportServer)null;
		}

		public HttpUcpTransportFactory(string applicationHost, int applicationPort, string serverHost, int serverPort, bool useSsl, string keyStorePath, string keyStorePassword)
		{
			byte num = useSsl ? (byte) 1 : (byte) 0;
			authTokenConverter = new LoginUrlAuthTokenConverter();
			transportCommons = new HttpUcpTransportServer(authTokenConverter, applicationHost, applicationPort, num != (byte)0, keyStorePath, keyStorePassword);
			this.serverHost = serverHost;
			this.serverPort = serverPort;
			this.useSsl = num != (byte)0;
		}

    public override UcpTransport createUcpTransport(string loginId, string password)
    {
      // Each call creates a new transport for the given credentials, while the server and
      // converter instances are shared.
      return new HttpUcpTransport(transportCommons, authTokenConverter, serverHost, serverPort, useSsl, loginId, password);
    }

		public class Configurator : object, UcpTransportFactory.Configurator
		{


			/// <summary>
			/// Keys looked up in the configuration map; the values are read as strings.
			/// </summary>
			private const string SERVER_HOST_PROPERTY = "httpUcpTransportFactory.serverHost";

			private const string SERVER_PORT_PROPERTY = "httpUcpTransportFactory.serverPort";

			private const string APPLICATION_HOST_PROPERTY = "httpUcpTransportFactory.applicationHost";

			private const string APPLICATION_PORT_PROPERTY = "httpUcpTransportFactory.applicationPort";

			private const string USE_SSL_PROPERTY = "httpUcpTransportFactory.useSsl";

			private const string KEYSTORE_PATH_PROPERTY = "httpUcpTransportFactory.keyStorePath";

			private const string KEYSTORE_PASSWORD_PROPERTY = "httpUcpTransportFactory.keyStorePassword";

			public Configurator()
			{
			}

    /// <summary>
    /// Configures the UcpTransportFactory from the supplied configuration map.
    /// </summary>
    ///  <param name="configuration"> the configuration
    ///  </param>
    ///  <returns> the UcpTransportFactory </returns>
    ///  <exception cref="UciProxyConfigurationFailedException"> </exception>
			public virtual HttpUcpTransportFactory configureFromMap(Map configuration)
			{
				string serverHost = (string)configuration.get((object)SERVER_HOST_PROPERTY);
				string serverPortText = (string)configuration.get((object)SERVER_PORT_PROPERTY);
				string applicationHost = (string)configuration.get((object)APPLICATION_HOST_PROPERTY);
				string applicationPortText = (string)configuration.get((object)APPLICATION_PORT_PROPERTY);
				string useSslText = (string)configuration.get((object)USE_SSL_PROPERTY);
				string keyStorePath = (string)configuration.get((object)KEYSTORE_PATH_PROPERTY);
				string keyStorePassword = (string)configuration.get((object)KEYSTORE_PASSWORD_PROPERTY);
				// StringUtils.isEmpty treats both null and "" as not set; host, port and SSL flag
				// are checked in that order, so the first missing one is reported.
				if (StringUtils.isEmpty((CharSequence)serverHost))
					throw new UciProxyConfigurationFailedException("configuration property httpUcpTransportFactory.serverHost is not set");
				if (StringUtils.isEmpty((CharSequence)serverPortText))
					throw new UciProxyConfigurationFailedException("configuration property httpUcpTransportFactory.serverPort is not set");
				if (StringUtils.isEmpty((CharSequence)useSslText))
					throw new UciProxyConfigurationFailedException("configuration property httpUcpTransportFactory.useSsl is not set");
				int serverPort;
				try
				{
					// Only the number format is checked: "8080" passes and "abc" is rejected, but
					// values such as "-1" or "70000" are accepted as they stand.
					serverPort = Integer.parseInt(serverPortText);
				}
				catch (NumberFormatException ex)
				{
					throw new UciProxyConfigurationFailedException("configuration property httpUcpTransportFactory.serverPort is not set to a port number");
				}
				// Boolean.parseBoolean yields true only for "true" in any letter case, so "yes" or
				// "1" mean no SSL and skip the keystore checks.
				bool useSsl = Boolean.parseBoolean(useSslText);
				if (useSsl)
				{
					// With SSL the keystore settings are required even when no application host is
					// set, although only the longer constructor receives them.
					if (StringUtils.isEmpty((CharSequence)keyStorePath))
						throw new UciProxyConfigurationFailedException("configuration property httpUcpTransportFactory.keyStorePath is not set");
					// The password is checked only for null, so an empty password is accepted,
					// unlike an empty path.
					if (keyStorePassword == null)
						throw new UciProxyConfigurationFailedException("configuration property httpUcpTransportFactory.keyStorePassword is not set");
				}
				// A non-empty application host selects the constructor that also creates the
				// transport server; without it, the application port is neither read nor checked.
				if (!StringUtils.isEmpty((CharSequence)applicationHost))
				{
					if (StringUtils.isEmpty((CharSequence)applicationPortText))
						throw new UciProxyConfigurationFailedException("configuration property httpUcpTransportFactory.applicationPort is not set");
					int applicationPort;
					try
					{
						applicationPort = Integer.parseInt(applicationPortText);
					}
					catch (NumberFormatException ex)
					{
						throw new UciProxyConfigurationFailedException("configuration property httpUcpTransportFactory.applicationPort is not set to a port number");
					}
					return new HttpUcpTransportFactory(applicationHost, applicationPort, serverHost, serverPort, useSsl, keyStorePath, keyStorePassword);
				}
				return new HttpUcpTransportFactory(serverHost, serverPort, useSsl);
			}

			/// <summary>
			/// Explicit interface implementation that delegates to the typed method, so both paths
			/// produce the same factory.
			/// </summary>
			UcpTransportFactory UcpTransportFactory.Configurator.configureFromMap(Map map)
			{
				return configureFromMap(map);
			}
		}
	}
}
