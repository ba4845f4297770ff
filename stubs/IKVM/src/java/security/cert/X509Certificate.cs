// Stand-in for the Java class library: java.security.cert.Certificate and X509Certificate over .NET's
// X509Certificate2.
using System.Security.Cryptography.X509Certificates;

namespace java.security.cert
{
	public abstract class Certificate : java.lang.Object
	{
	}

	public class X509Certificate : Certificate
	{
		public X509Certificate(X509Certificate2 certificate) { NetCertificate = certificate; }

		/// <summary>The .NET certificate, for TLS code that checks a chain with a trust manager.</summary>
		public X509Certificate2 NetCertificate { get; }

		public override string toString() => NetCertificate.ToString();
	}
}
