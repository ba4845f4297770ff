/*
 * Wraps a TLS context, trust manager and hostname verifier that the caller builds, so they can be
 * handed out through SSLContextSupport.
 */
using System;
using java.util;
using javax.net.ssl;

namespace de.cyteren.security.auth
{
	public class XMPPTCPContextSupport : Object, SSLContextSupport
	{
		private SSLContext sslContext;

		private X509TrustManager x509TrustManager;

		private HostnameVerifier hostnameVerifier;

		public XMPPTCPContextSupport(SSLContext sslContext, X509TrustManager x509TrustManager, HostnameVerifier hostnameVerifier)
		{
			// All three arguments are required. A null value throws a NullPointerException here,
			// so the getters never return null.
			java.util.Objects.requireNonNull(sslContext, "sslContext=null");
			java.util.Objects.requireNonNull(x509TrustManager, "trustManager=null");
			java.util.Objects.requireNonNull(hostnameVerifier, "hostNameVerifier=null");
			this.sslContext = sslContext;
			this.x509TrustManager = x509TrustManager;
			this.hostnameVerifier = hostnameVerifier;
		}

		public virtual javax.net.ssl.SSLContext getSSLContext() => this.sslContext;

		public virtual javax.net.ssl.X509TrustManager getX509TrustManager() => this.x509TrustManager;

		public virtual javax.net.ssl.HostnameVerifier getHostnameVerifier() => this.hostnameVerifier;
	}
}
