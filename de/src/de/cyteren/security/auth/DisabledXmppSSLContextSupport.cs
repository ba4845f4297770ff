/*
 * Supplies TLS settings for an XMPP connection with certificate checking turned off. All instances
 * share one trust manager whose checks accept any chain. getSSLContext builds a new TLS context
 * from that manager on every call and returns null if setup fails.
 */
using System;
using java.security.@cert;
using javax.net.ssl;
using org.apache.logging.log4j;
using ikvm.runtime;
namespace de.cyteren.security.auth
{
	public class DisabledXmppSSLContextSupport : Object, SSLContextSupport
	{
		private static Logger log;

		private static X509TrustManager X509_TRUST_MANAGER;

		private X509TrustManager[] trustAllCerts;

		static DisabledXmppSSLContextSupport()
		{
			log = LogManager.getLogger(Util.getClassFromTypeHandle(typeof(DisabledXmppSSLContextSupport).TypeHandle));
			// Created once in the static constructor, so every instance and getX509TrustManager
			// hand out the same object.
			X509_TRUST_MANAGER = new TrustAllManager();
		}

		public DisabledXmppSSLContextSupport()
		{
			this.trustAllCerts = new X509TrustManager[] { X509_TRUST_MANAGER };
		}

		
		public virtual javax.net.ssl.X509TrustManager getX509TrustManager() => X509_TRUST_MANAGER;

		/// <summary>
		/// Each call returns a fresh context, so a caller that needs one shared context must keep
		/// the result.
		/// </summary>
		public virtual javax.net.ssl.SSLContext getSSLContext()
		{
			try
			{
				javax.net.ssl.SSLContext @instance = javax.net.ssl.SSLContext.getInstance("TLS");
				@instance.init(null, this.trustAllCerts, new java.security.SecureRandom());
				return @instance;
			}
			catch (java.security.GeneralSecurityException e)
			{
				// Setup errors are logged and turned into a null result, so callers must check for
				// null.
				log.error("Could not initialize the SSL Context for the XMPP Connector", e);
				return null;
			}
		}

		/// <summary>
		/// No verifier of its own, so the connection's default check applies: the certificate must name the host.
		/// </summary>
		public virtual javax.net.ssl.HostnameVerifier getHostnameVerifier()
		{
			return null;
		}

		private sealed class TrustAllManager : Object, X509TrustManager
		{
			/// <summary>
			/// Both check methods return without throwing, which accepts every chain. No accepted
			/// issuers are listed.
			/// </summary>
			public X509Certificate[] getAcceptedIssuers() => new X509Certificate[0];

			public void checkClientTrusted(X509Certificate[] chain, string authType)
			{
			}

			public void checkServerTrusted(X509Certificate[] chain, string authType)
			{
			}
		}

		private sealed class AcceptAllHostnameVerifier : Object, HostnameVerifier
		{
			public bool verify(string hostname, SSLSession session) => true;
		}
	}
}
