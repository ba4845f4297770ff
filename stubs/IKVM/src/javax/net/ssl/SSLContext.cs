// Stand-in for the Java class library: javax.net.ssl's SSLContext with its key and trust managers, and the
// hostname verifier. .NET does the TLS itself (SslStream); the context decides which server certificates it trusts.
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace javax.net.ssl
{
	public interface KeyManager
	{
	}

	public interface TrustManager
	{
	}

	public interface X509TrustManager : TrustManager
	{
		void checkClientTrusted(java.security.cert.X509Certificate[] chain, string authType);
		void checkServerTrusted(java.security.cert.X509Certificate[] chain, string authType);
		java.security.cert.X509Certificate[] getAcceptedIssuers();
	}

	public interface SSLSession
	{
	}

	public interface HostnameVerifier
	{
		bool verify(string hostname, SSLSession session);
	}

	public class SSLContext : java.lang.Object
	{
		private readonly string protocol;
		private bool initialized;
		private X509TrustManager trustManager;

		private SSLContext(string protocol) { this.protocol = protocol; }

		/// <summary>A context for TLS (or its older name SSL); the protocol version is the one .NET agrees with the peer.</summary>
		public static SSLContext getInstance(string protocol)
		{
			if (protocol == null || !(protocol.StartsWith("TLS", System.StringComparison.OrdinalIgnoreCase) || protocol.StartsWith("SSL", System.StringComparison.OrdinalIgnoreCase)))
				throw new java.security.NoSuchAlgorithmException(protocol + " SSLContext not available");
			return new SSLContext(protocol);
		}

		public string getProtocol() => protocol;

		/// <summary>Takes the first X509TrustManager; without one the system's certificate checks apply.</summary>
		public void init(KeyManager[] km, TrustManager[] tm, java.security.SecureRandom random)
		{
			trustManager = null;
			foreach (TrustManager t in tm ?? new TrustManager[0])
			{
				if (t is X509TrustManager x)
				{
					trustManager = x;
					break;
				}
			}
			initialized = true;
		}

		/// <summary>
		/// Whether the server's certificate is trusted, in the form of .NET's RemoteCertificateValidationCallback:
		/// the trust manager's checkServerTrusted decides when there is one (host names are the HostnameVerifier's
		/// business, as in Java), else .NET's own verdict.
		/// </summary>
		public bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			if (!initialized)
				throw new java.lang.IllegalStateException("SSLContext is not initialized");
			if (trustManager == null)
				return errors == SslPolicyErrors.None;
			if (certificate == null)
				return false;
			var javaChain = new System.Collections.Generic.List<java.security.cert.X509Certificate>();
			if (chain != null && chain.ChainElements.Count > 0)
				foreach (X509ChainElement element in chain.ChainElements)
					javaChain.Add(new java.security.cert.X509Certificate(element.Certificate));
			else
				javaChain.Add(new java.security.cert.X509Certificate(X509CertificateLoader.LoadCertificate(certificate.GetRawCertData())));
			try
			{
				trustManager.checkServerTrusted(javaChain.ToArray(), "RSA");
				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}
	}
}
