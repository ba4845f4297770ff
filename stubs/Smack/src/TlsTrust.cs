// Stand-in for Smack 4 (org.jivesoftware.smack): the server certificate check through the configured SSLContext
// (or X509TrustManager) and hostname verifier.
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using org.jivesoftware.smack;

namespace SmackTransport
{
	internal static class TlsTrust
	{
		/// <summary>
		/// The chain is judged by the SslContextFactory's context, else by a context over the custom trust manager,
		/// else by the platform; the host name by the HostnameVerifier, else it must match the certificate.
		/// </summary>
		internal static bool Validate(ConnectionConfiguration config, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			bool nameMismatch = (errors & SslPolicyErrors.RemoteCertificateNameMismatch) != 0;
			SslPolicyErrors chainErrors = errors & ~SslPolicyErrors.RemoteCertificateNameMismatch;
			javax.net.ssl.SSLContext context = config.sslContextFactory?.createSslContext();
			if (context == null && config.customX509TrustManager != null)
			{
				context = javax.net.ssl.SSLContext.getInstance("TLS");
				context.init(null, new javax.net.ssl.TrustManager[] { config.customX509TrustManager }, null);
			}
			bool trusted = context != null ? context.ValidateServerCertificate(null, certificate, chain, chainErrors) : chainErrors == SslPolicyErrors.None;
			if (!trusted)
				return false;
			if (config.hostnameVerifier != null)
				return config.hostnameVerifier.verify(config.host ?? config.xmppDomain, null);
			return !nameMismatch;
		}
	}
}
