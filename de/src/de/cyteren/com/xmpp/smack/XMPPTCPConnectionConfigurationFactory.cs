/*
 * Turns connection parameters into a Smack XMPPTCPConnectionConfiguration. The settings-object
 * overload unpacks an XmppConnectionSettings into the boolean overload, which maps the TLS flag to
 * a security mode and fills in a default SSL support object when none is given. That overload then
 * calls the security-mode overload, which makes the actual builder calls. SSL material reaches
 * Smack through a nested adapter that hands out the SSLContext on request, plus the trust manager
 * and hostname verifier read at build time. The class holds no state and cannot be instantiated.
 */
using System;
using System.Runtime.CompilerServices;
using org.jivesoftware.smack.tcp;
using org.jivesoftware.smack.util;
namespace de.cyteren.com.xmpp.smack
{
	public class XMPPTCPConnectionConfigurationFactory : global::java.lang.Object
	{
		[global::IKVM.Attributes.Throws(new string[]
		{
			"org.jxmpp.stringprep.XmppStringprepException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			134,
			105,
			102,
			99,
			134,
			104,
			134
		})]
		public static global::org.jivesoftware.smack.tcp.XMPPTCPConnectionConfiguration createXmppConnectionConfiguration(string userName, string password, string host, string domain, int port, bool sendPresence, bool useSsl, global::de.cyteren.security.auth.SSLContextSupport sslContextSupport)
		{
			// true maps to SecurityMode.required and false to SecurityMode.disabled; the optional
			// mode is never chosen on this path.
			global::org.jivesoftware.smack.ConnectionConfiguration.SecurityMode securityMode = global::org.jivesoftware.smack.ConnectionConfiguration.SecurityMode.disabled;
			if (useSsl)
			{
				securityMode = global::org.jivesoftware.smack.ConnectionConfiguration.SecurityMode.required;
			}
			// A null SSL support is replaced by DisabledXmppSSLContextSupport so the next
			// overload's non-null requirement holds.
			if (sslContextSupport == null)
			{
				sslContextSupport = new global::de.cyteren.security.auth.DisabledXmppSSLContextSupport();
			}
			return XMPPTCPConnectionConfigurationFactory.createXmppConnectionConfiguration(userName, password, host, domain, port, sendPresence, securityMode, sslContextSupport);
		}

		[global::IKVM.Attributes.Throws(new string[]
		{
			"org.jxmpp.stringprep.XmppStringprepException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			131,
			131,
			102,
			120,
			104,
			105,
			104,
			105,
			125,
			117,
			110,
			110
		})]
		public static global::org.jivesoftware.smack.tcp.XMPPTCPConnectionConfiguration createXmppConnectionConfiguration(string userName, string password, string host, string domain, int port, bool sendPresence, global::org.jivesoftware.smack.ConnectionConfiguration.SecurityMode securityMode, global::de.cyteren.security.auth.SSLContextSupport sslContextSupport)
		{
			global::org.jivesoftware.smack.tcp.XMPPTCPConnectionConfiguration.Builder builder = global::org.jivesoftware.smack.tcp.XMPPTCPConnectionConfiguration.builder();
			builder.setHost(host);
			builder.setXmppDomain(domain);
			builder.setPort(port);
			builder.setSendPresence(sendPresence);
			builder.setSecurityMode(securityMode);
			builder.setUsernameAndPassword(userName, password);
			// Direct callers of this overload must pass a non-null SSL support; null fails here
			// with a NullPointerException before any SSL setting is applied.
			global::java.util.Objects.requireNonNull(sslContextSupport);
			builder.setSslContextFactory(global::de.cyteren.com.xmpp.smack.XMPPTCPConnectionConfigurationFactory.SslContextSupportFactory.create(sslContextSupport));
			// The trust manager and hostname verifier are set whatever the security mode, so they
			// are configured even when security is disabled.
			builder.setCustomX509TrustManager(sslContextSupport.getX509TrustManager());
			builder.setHostnameVerifier(sslContextSupport.getHostnameVerifier());
			return builder.build();
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			164,
			102
		})]
		private XMPPTCPConnectionConfigurationFactory()
		{
			// Throwing here prevents instances even through reflection; all factory methods are
			// static.
			throw new global::java.lang.IllegalStateException("Utility class");
		}

		[global::IKVM.Attributes.Throws(new string[]
		{
			"org.jxmpp.stringprep.XmppStringprepException"
		})]
		[global::IKVM.Attributes.LineNumberTable(27)]
		public static global::org.jivesoftware.smack.tcp.XMPPTCPConnectionConfiguration createXmppConnectionConfiguration(global::de.cyteren.com.xmpp.smack.XmppConnectionSettings connectionSettings)
		{
			// Passes isUseTls as the useSsl flag, so the TLS setting decides between required and
			// disabled security.
			return XMPPTCPConnectionConfigurationFactory.createXmppConnectionConfiguration(connectionSettings.getUserName(), connectionSettings.getPassword(), connectionSettings.getHost(), connectionSettings.getDomain(), connectionSettings.getPort(), connectionSettings.isSendPresence(), connectionSettings.isUseTls(), connectionSettings.getSslContextSupport());
		}

		/// <summary>
		/// Adapts SSLContextSupport to Smack's SslContextFactory. getSSLContext is called when
		/// Smack calls createSslContext, not when the configuration is built.
		/// </summary>
		private sealed class SslContextSupportFactory : global::org.jivesoftware.smack.util.SslContextFactory
		{
			private readonly global::de.cyteren.security.auth.SSLContextSupport sslContextSupport;
			internal SslContextSupportFactory(global::de.cyteren.security.auth.SSLContextSupport sslContextSupport)
			{
				this.sslContextSupport = sslContextSupport;
			}
			internal static global::org.jivesoftware.smack.util.SslContextFactory create(global::de.cyteren.security.auth.SSLContextSupport sslContextSupport)
			{
				return new global::de.cyteren.com.xmpp.smack.XMPPTCPConnectionConfigurationFactory.SslContextSupportFactory(sslContextSupport);
			}
			[global::IKVM.Attributes.HideFromJava]
			public global::javax.net.ssl.SSLContext createSslContext()
			{
				return this.sslContextSupport.getSSLContext();
			}
		}
	}
}
