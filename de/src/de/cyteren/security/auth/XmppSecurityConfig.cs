/*
 * Bundles XMPP login credentials with the TLS settings to use. Which TLS settings are used depends
 * on the constructor that is called.
 */
using System;
using java.util;

namespace de.cyteren.security.auth
{
	public class XmppSecurityConfig : Object
	{
		private LoginCredentials loginCredentials;

		private SSLContextSupport sslContextSupport;

		/// <summary>
		/// With no TLS settings given, this falls back to DisabledXmppSSLContextSupport, whose
		/// trust manager accepts any certificate.
		/// </summary>
		public XmppSecurityConfig(string loginId, string password)
		{
			this.loginCredentials = new LoginCredentials(loginId, password);
			this.sslContextSupport = new DisabledXmppSSLContextSupport();
		}

		/// <summary>
		/// The support object is stored as given. Unlike the five-argument form, this form does not
		/// reject null.
		/// </summary>
		public XmppSecurityConfig(string loginId, string password, SSLContextSupport sslContextSupport)
		{
			this.loginCredentials = new LoginCredentials(loginId, password);
			this.sslContextSupport = sslContextSupport;
		}

		public XmppSecurityConfig(string loginId, string password, javax.net.ssl.SSLContext sslContext, javax.net.ssl.X509TrustManager x509TrustManager, javax.net.ssl.HostnameVerifier hostNameVerifier)
		{
			this.loginCredentials = new LoginCredentials(loginId, password);
			this.sslContextSupport = new XMPPTCPContextSupport(sslContext, x509TrustManager, hostNameVerifier);
		}

		/// <summary>
		/// Both credential getters read through the LoginCredentials object, which already rejected
		/// null values at construction.
		/// </summary>
		public virtual string getLoginId() => this.loginCredentials.getLoginId();

		public virtual string getPassword() => this.loginCredentials.getPassword();

		public virtual SSLContextSupport getSSLContextSupport() => this.sslContextSupport;
	}
}
