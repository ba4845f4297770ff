using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.security.auth
{
	// This class is a .NET compatible description of the Java SSLContextSupport interface
	public interface SSLContextSupport
	{
		/// <summary>
		/// The TLS context that secured connections are built with.
		/// </summary>
		global::javax.net.ssl.SSLContext getSSLContext();

		/// <summary>
		/// Decides whether the server's certificate chain is trusted.
		/// </summary>
		global::javax.net.ssl.X509TrustManager getX509TrustManager();

		/// <summary>
		/// Decides whether the server's certificate fits the host name.
		/// </summary>
		global::javax.net.ssl.HostnameVerifier getHostnameVerifier();
	}
}
