/*
 * Supplies the SSL settings for the HTTP transport with certificate checking turned off: its
 * SSLContext accepts any certificate chain through the Apache HttpClient trust-all strategy.
 * getX509TrustManager returns null, and getSSLContext also returns null when the context cannot be
 * built.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.security;
using org.apache.http.conn.ssl;
using org.apache.http.ssl;
using org.apache.logging.log4j;
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.integration.uci.v30.client.transport.http
{
	public class DisabledHttpSSLContextSupport : global::java.lang.Object, global::de.cyteren.security.auth.SSLContextSupport
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Logger log;

		[LineNumberTable(24)]
		public DisabledHttpSSLContextSupport()
		{
		}

		[LineNumberTable(new byte[]
		{
			159, 173, 127, 11, 97, 112
		})]
		public virtual javax.net.ssl.SSLContext getSSLContext()
		{
			try
			{
				// TrustAllStrategy treats every chain presented as trusted, so the chain is not
				// checked against trusted certificates.
				return SSLContexts.custom().loadTrustMaterial(new TrustAllStrategy()).build();
			}
			catch (GeneralSecurityException ex)
			{
				GeneralSecurityException e = ex;
				DisabledHttpSSLContextSupport.log.error("Could not initialize the SSL Context for the Http transport", e);
			}
			// This is reached only after a GeneralSecurityException has been logged, and callers
			// receive null instead of a context.
			return null;
		}

		/// <summary>
		/// No verifier of its own, so the connection's default check applies: the certificate must name the host.
		/// </summary>
		[LineNumberTable(45)]
		public virtual javax.net.ssl.HostnameVerifier getHostnameVerifier()
		{
			return null;
		}

		/// <summary>
		/// Returns null, so this class supplies no trust manager.
		/// </summary>
		public virtual javax.net.ssl.X509TrustManager getX509TrustManager()
		{
			return null;
		}

		[LineNumberTable(26)]
		static DisabledHttpSSLContextSupport()
		{
			DisabledHttpSSLContextSupport.log = LogManager.getLogger(ClassLiteral<DisabledHttpSSLContextSupport>.Value);
		}
	}
}
