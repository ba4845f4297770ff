/*
 * Combines an ApplicationConnectionSettings and an XmppUserConnectionSettings into one view for
 * building a connection. Each getter forwards to one of the two parts. User name, password,
 * presence and auto-reconnect come from the user part, while host, domain, port, TLS, SSL support
 * and resource come from the application part. The flat constructor builds both parts itself, so
 * the application part's validation applies to its arguments. The other constructor stores the
 * given parts as they are.
 */
using System;
using System.Runtime.CompilerServices;
using de.cyteren.security.auth;
namespace de.cyteren.com.xmpp.smack
{
	public class XmppConnectionSettings : global::java.lang.Object
	{
		private global::de.cyteren.com.xmpp.smack.ApplicationConnectionSettings appConnSettings;

		private global::de.cyteren.com.xmpp.smack.XmppUserConnectionSettings userConnSettings;

		[global::IKVM.Attributes.LineNumberTable(52)]
		public virtual string getUserName()
		{
			return this.userConnSettings.getUserName();
		}

		[global::IKVM.Attributes.LineNumberTable(56)]
		public virtual string getPassword()
		{
			return this.userConnSettings.getPassword();
		}

		[global::IKVM.Attributes.LineNumberTable(28)]
		public virtual string getHost()
		{
			return this.appConnSettings.getHost();
		}

		[global::IKVM.Attributes.LineNumberTable(32)]
		public virtual string getDomain()
		{
			return this.appConnSettings.getDomain();
		}

		[global::IKVM.Attributes.LineNumberTable(36)]
		public virtual int getPort()
		{
			return this.appConnSettings.getPort();
		}

		[global::IKVM.Attributes.LineNumberTable(60)]
		public virtual bool isSendPresence()
		{
			return this.userConnSettings.isSendPresence();
		}

		[global::IKVM.Attributes.LineNumberTable(40)]
		public virtual bool isUseTls()
		{
			return this.appConnSettings.isUseTls();
		}

		[global::IKVM.Attributes.LineNumberTable(44)]
		public virtual global::de.cyteren.security.auth.SSLContextSupport getSslContextSupport()
		{
			return this.appConnSettings.getSSLContextSupport();
		}

		[global::IKVM.Attributes.LineNumberTable(48)]
		public virtual string getResource()
		{
			return this.appConnSettings.getResource();
		}

		[global::IKVM.Attributes.LineNumberTable(64)]
		public virtual bool isAutoReconnect()
		{
			return this.userConnSettings.isAutoReconnect();
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			137,
			137,
			104,
			117,
			111
		})]
		public XmppConnectionSettings(string userName, string resource, string password, string host, string domain, int port, bool autoReconnect, bool sendPresence, bool useTls, global::de.cyteren.security.auth.SSLContextSupport sslContextSupport)
		{
			// resource is passed as the application name, so it must match the word-character,
			// hyphen and dot rule. The parameter order differs from the callee's, where the name
			// comes first and userName is not passed.
			this.appConnSettings = new global::de.cyteren.com.xmpp.smack.ApplicationConnectionSettings(resource, host, domain, port, useTls, sslContextSupport);
			this.userConnSettings = new global::de.cyteren.com.xmpp.smack.XmppUserConnectionSettings(userName, password, autoReconnect, sendPresence);
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			159,
			104,
			103,
			103
		})]
		public XmppConnectionSettings(global::de.cyteren.com.xmpp.smack.ApplicationConnectionSettings appConnSettings, global::de.cyteren.com.xmpp.smack.XmppUserConnectionSettings userConnSettings)
		{
			// No checks here; a null part surfaces only when a getter forwarding to it is called.
			this.appConnSettings = appConnSettings;
			this.userConnSettings = userConnSettings;
		}
	}
}
