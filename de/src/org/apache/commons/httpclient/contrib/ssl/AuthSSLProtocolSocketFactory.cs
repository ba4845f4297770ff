/*
 * Creates SSL sockets for the HttpClient protocol layer. It can present a client certificate from
 * a key store and check servers against a trust store, both loaded as JKS from URLs. The SSL
 * context is built lazily: createSSLContext loads each configured store, logs its certificates
 * when debug logging is on, and wraps X509 trust managers in AuthSSLX509TrustManager. The result
 * is cached and shared by all createSocket overloads. Any setup failure surfaces as
 * AuthSSLInitializationError.
 */
using System;
using java.net;
using java.security;
using java.util;
using javax.net.ssl;
using org.apache.commons.httpclient.protocol;
using org.apache.logging.log4j;

namespace org.apache.commons.httpclient.contrib.ssl
{
	public class AuthSSLProtocolSocketFactory : Object, SecureProtocolSocketFactory, ProtocolSocketFactory
	{
		private static Logger LOG;

		/// <summary>
		/// Either URL may be null. A missing store is skipped, and the context is then initialized
		/// with a null array in its place.
		/// </summary>
		private URL keystoreUrl = null;

		private string keystorePassword = null;

		private URL truststoreUrl = null;

		private string truststorePassword = null;

		/// <summary>
		/// Null until the first getSSLContext call succeeds, and never reset after that.
		/// </summary>
		private SSLContext sslcontext = null;

		static AuthSSLProtocolSocketFactory()
		{
			AuthSSLProtocolSocketFactory.LOG = LogManager.getLogger(ikvm.runtime.Util.getClassFromTypeHandle(typeof(AuthSSLProtocolSocketFactory).TypeHandle));
		}

		/// <summary>
		/// Opens the URL, loads a JKS store from it and closes the stream even if loading fails. A
		/// null password is passed to load as null.
		/// </summary>
		private static KeyStore createKeyStore(java.net.URL url, string password)
		{
			if (url == null)
			{
				throw new java.lang.IllegalArgumentException("Keystore url may not be null");
			}
			AuthSSLProtocolSocketFactory.LOG.debug("Initializing key store");
			KeyStore keyStore = KeyStore.getInstance("jks");
			java.io.InputStream inputStream = null;
			try
			{
				inputStream = url.openStream();
				keyStore.load(inputStream, (password == null) ? null : password.ToCharArray());
			}
			finally
			{
				if (inputStream != null)
				{
					inputStream.close();
				}
			}
			return keyStore;
		}

		/// <summary>
		/// The password that opened the store is also used to unlock its private keys, so the store
		/// password and the key password must match.
		/// </summary>
		private static KeyManager[] createKeyManagers(KeyStore keystore, string password)
		{
			if (keystore == null)
			{
				throw new java.lang.IllegalArgumentException("Keystore may not be null");
			}
			AuthSSLProtocolSocketFactory.LOG.debug("Initializing key manager");
			KeyManagerFactory keyManagerFactory = KeyManagerFactory.getInstance(KeyManagerFactory.getDefaultAlgorithm());
			keyManagerFactory.init(keystore, (password == null) ? null : password.ToCharArray());
			return keyManagerFactory.getKeyManagers();
		}

		private static TrustManager[] createTrustManagers(KeyStore keystore)
		{
			if (keystore == null)
			{
				throw new java.lang.IllegalArgumentException("Keystore may not be null");
			}
			AuthSSLProtocolSocketFactory.LOG.debug("Initializing trust manager");
			TrustManagerFactory trustManagerFactory = TrustManagerFactory.getInstance(TrustManagerFactory.getDefaultAlgorithm());
			trustManagerFactory.init(keystore);
			TrustManager[] trustManagers = trustManagerFactory.getTrustManagers();
			// Only X509 trust managers are wrapped. Trust managers of any other kind stay at the
			// same index unchanged.
			for (int i = 0; i < trustManagers.Length; i++)
			{
				if (trustManagers[i] is X509TrustManager)
				{
					trustManagers[i] = new AuthSSLX509TrustManager((X509TrustManager)trustManagers[i]);
				}
			}
			return trustManagers;
		}

		/// <summary>
		/// Builds the context from whichever stores are configured. With neither URL set, both
		/// arrays stay null.
		/// </summary>
		private SSLContext createSSLContext()
		{
			try
			{
				KeyManager[] keyManagerArray = null;
				TrustManager[] trustManagerArray = null;
				if (this.keystoreUrl != null)
				{
					KeyStore keyStore = AuthSSLProtocolSocketFactory.createKeyStore(this.keystoreUrl, this.keystorePassword);
					// The alias walk exists only for debug output and does not change what goes
					// into the context.
					if (AuthSSLProtocolSocketFactory.LOG.isDebugEnabled())
					{
						Enumeration enumeration = keyStore.aliases();
						while (enumeration.hasMoreElements())
						{
							string text = (string)enumeration.nextElement();
							java.security.cert.Certificate[] certificateChain = keyStore.getCertificateChain(text);
							// Aliases that have no certificate chain are skipped.
							if (certificateChain != null)
							{
								AuthSSLProtocolSocketFactory.LOG.debug(new java.lang.StringBuilder().append("Certificate chain '").append(text).append("':").toString());
								for (int i = 0; i < certificateChain.Length; i++)
								{
									if (certificateChain[i] is java.security.cert.X509Certificate)
									{
										java.security.cert.X509Certificate x509Certificate = (java.security.cert.X509Certificate)certificateChain[i];
										// Numbering starts at 1, so index 0 is logged as
										// "Certificate 1".
										AuthSSLProtocolSocketFactory.LOG.debug(new java.lang.StringBuilder().append(" Certificate ").append(i + 1).append(":").toString());
										AuthSSLProtocolSocketFactory.LOG.debug(new java.lang.StringBuilder().append("  Subject DN: ").append(x509Certificate.getSubjectX500Principal().getName()).toString());
										AuthSSLProtocolSocketFactory.LOG.debug(new java.lang.StringBuilder().append("  Signature Algorithm: ").append(x509Certificate.getSigAlgName()).toString());
										AuthSSLProtocolSocketFactory.LOG.debug(new java.lang.StringBuilder().append("  Valid from: ").append((object)x509Certificate.getNotBefore()).toString());
										AuthSSLProtocolSocketFactory.LOG.debug(new java.lang.StringBuilder().append("  Valid until: ").append((object)x509Certificate.getNotAfter()).toString());
										AuthSSLProtocolSocketFactory.LOG.debug(new java.lang.StringBuilder().append("  Issuer: ").append(x509Certificate.getIssuerX500Principal().getName()).toString());
									}
								}
							}
						}
					}
					keyManagerArray = AuthSSLProtocolSocketFactory.createKeyManagers(keyStore, this.keystorePassword);
				}
				if (this.truststoreUrl != null)
				{
					KeyStore keyStore2 = AuthSSLProtocolSocketFactory.createKeyStore(this.truststoreUrl, this.truststorePassword);
					if (AuthSSLProtocolSocketFactory.LOG.isDebugEnabled())
					{
						Enumeration enumeration2 = keyStore2.aliases();
						while (enumeration2.hasMoreElements())
						{
							string text2 = (string)enumeration2.nextElement();
							AuthSSLProtocolSocketFactory.LOG.debug(new java.lang.StringBuilder().append("Trusted certificate '").append(text2).append("':").toString());
							java.security.cert.Certificate certificate = keyStore2.getCertificate(text2);
							// An entry that is not an X509 certificate is logged by its alias
							// only.
							if (certificate != null && certificate is java.security.cert.X509Certificate)
							{
								java.security.cert.X509Certificate x509Certificate2 = (java.security.cert.X509Certificate)certificate;
								AuthSSLProtocolSocketFactory.LOG.debug(new java.lang.StringBuilder().append("  Subject DN: ").append(x509Certificate2.getSubjectX500Principal().getName()).toString());
								AuthSSLProtocolSocketFactory.LOG.debug(new java.lang.StringBuilder().append("  Signature Algorithm: ").append(x509Certificate2.getSigAlgName()).toString());
								AuthSSLProtocolSocketFactory.LOG.debug(new java.lang.StringBuilder().append("  Valid from: ").append((object)x509Certificate2.getNotBefore()).toString());
								AuthSSLProtocolSocketFactory.LOG.debug(new java.lang.StringBuilder().append("  Valid until: ").append((object)x509Certificate2.getNotAfter()).toString());
								AuthSSLProtocolSocketFactory.LOG.debug(new java.lang.StringBuilder().append("  Issuer: ").append(x509Certificate2.getIssuerX500Principal().getName()).toString());
							}
						}
					}
					trustManagerArray = AuthSSLProtocolSocketFactory.createTrustManagers(keyStore2);
				}
				// The null third argument lets the provider choose its default source of
				// randomness.
				SSLContext sslContext = SSLContext.getInstance("SSL");
				sslContext.init(keyManagerArray, trustManagerArray, null);
				return sslContext;
			}
			catch (NoSuchAlgorithmException e)
			{
				// NoSuchAlgorithmException and KeyStoreException are subclasses of
				// GeneralSecurityException. They are caught first so each gets its own message
				// prefix. Every failure is logged and rethrown as AuthSSLInitializationError,
				// which carries only the message text.
				AuthSSLProtocolSocketFactory.LOG.error(e.getMessage(), e);
				throw new AuthSSLInitializationError(new java.lang.StringBuilder().append("Unsupported algorithm exception: ").append(e.getMessage()).toString());
			}
			catch (KeyStoreException e)
			{
				AuthSSLProtocolSocketFactory.LOG.error(e.getMessage(), e);
				throw new AuthSSLInitializationError(new java.lang.StringBuilder().append("Keystore exception: ").append(e.getMessage()).toString());
			}
			catch (GeneralSecurityException e)
			{
				AuthSSLProtocolSocketFactory.LOG.error(e.getMessage(), e);
				throw new AuthSSLInitializationError(new java.lang.StringBuilder().append("Key management exception: ").append(e.getMessage()).toString());
			}
			catch (java.io.IOException e)
			{
				AuthSSLProtocolSocketFactory.LOG.error(e.getMessage(), e);
				// This covers failures opening a URL or reading a store, including a wrong store
				// password reported by load.
				throw new AuthSSLInitializationError(new java.lang.StringBuilder().append("I/O error reading keystore/truststore file: ").append(e.getMessage()).toString());
			}
		}

		/// <summary>
		/// The first call builds and caches the context, and later calls reuse it. If the build
		/// fails, the cache stays null and the next call tries again.
		/// </summary>
		private SSLContext getSSLContext()
		{
			if (this.sslcontext == null)
			{
				this.sslcontext = this.createSSLContext();
			}
			return this.sslcontext;
		}

		public AuthSSLProtocolSocketFactory(URL keystoreUrl, string keystorePassword, URL truststoreUrl, string truststorePassword)
		{
			// Each field is set to null before the arguments are stored. The stores are not read
			// until the first socket is requested, so a bad URL or password only shows up then.
			this.keystoreUrl = null;
			this.keystorePassword = null;
			this.truststoreUrl = null;
			this.truststorePassword = null;
			this.sslcontext = null;
			this.keystoreUrl = keystoreUrl;
			this.keystorePassword = keystorePassword;
			this.truststoreUrl = truststoreUrl;
			this.truststorePassword = truststorePassword;
		}

		/// <summary>
		/// A timeout of 0 uses the factory call that connects at once. Any other value creates an
		/// unconnected socket, binds it locally and connects with that timeout in milliseconds.
		/// </summary>
		public virtual Socket createSocket(string host, int port, InetAddress localAddress, int localPort, org.apache.commons.httpclient.@params.HttpConnectionParams @params)
		{
			if (@params == null)
			{
				throw new java.lang.IllegalArgumentException("Parameters may not be null");
			}
			int connectionTimeout = @params.getConnectionTimeout();
			SSLSocketFactory sslsocketFactory = this.getSSLContext().getSocketFactory();
			if (connectionTimeout == 0)
			{
				return sslsocketFactory.createSocket(host, port, localAddress, localPort);
			}
			Socket socket = sslsocketFactory.createSocket();
			// Example: with a timeout of 5000, the socket binds to the local address and port,
			// then waits up to 5000 ms to reach host:port.
			InetSocketAddress endpoint = new InetSocketAddress(localAddress, localPort);
			InetSocketAddress endpoint2 = new InetSocketAddress(host, port);
			try
			{
				socket.bind(endpoint);
				socket.connect(endpoint2, connectionTimeout);
			}
			catch (Exception)
			{
				socket.close();
				throw;
			}
			return socket;
		}

		/// <summary>
		/// These overloads take the socket factory from the cached context and set no timeout. The
		/// layered form wraps an existing socket, and autoClose decides whether closing the SSL
		/// socket also closes that socket.
		/// </summary>
		public virtual Socket createSocket(string host, int port, InetAddress clientHost, int clientPort) => this.getSSLContext().getSocketFactory().createSocket(host, port, clientHost, clientPort);

		public virtual Socket createSocket(string host, int port) => this.getSSLContext().getSocketFactory().createSocket(host, port);

		public virtual Socket createSocket(Socket socket, string host, int port, bool autoClose) => this.getSSLContext().getSocketFactory().createSocket(socket, host, port, autoClose);
	}
}
