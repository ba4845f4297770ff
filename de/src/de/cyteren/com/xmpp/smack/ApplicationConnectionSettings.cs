/*
 * Holds the application-level half of an XMPP connection setup: the application name used as the
 * resource, server host, domain, port, TLS flag and SSL context support. The constructor validates
 * every argument except the TLS flag before storing anything, and the getters return the stored
 * values unchanged. There are no setters, so the values stay fixed after construction.
 */
using System;
using System.Runtime.CompilerServices;
using org.apache.commons.lang3;
namespace de.cyteren.com.xmpp.smack
{
	public class ApplicationConnectionSettings : global::java.lang.Object
	{
		private string applicationName;

		private string host;

		private string domain;

		private int port;

		private bool useTls;

		private global::de.cyteren.security.auth.SSLContextSupport sslContextSupport;

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			136,
			131,
			104,
			109,
			103,
			103,
			103,
			104,
			103,
			104
		})]
		public ApplicationConnectionSettings(string applicationName, string xmppServerHost, string xmppServerDomain, int xmppServerPort, bool useTls, global::de.cyteren.security.auth.SSLContextSupport sslContextSupport)
		{
			// Validation runs first, so a rejected argument throws before any field is assigned.
			this.validate(applicationName, xmppServerHost, xmppServerDomain, xmppServerPort, sslContextSupport);
			this.applicationName = applicationName;
			this.host = xmppServerHost;
			this.domain = xmppServerDomain;
			this.port = xmppServerPort;
			this.useTls = useTls;
			this.sslContextSupport = sslContextSupport;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 179, 127, 16, 109, 176, 127, 16, 127, 16,
			101, 144, 117
		})]
		private void validate(string applicationName, string xmppServerHost, string xmppServerDomain, int xmppServerPort, de.cyteren.security.auth.SSLContextSupport sslContextSupport)
		{
			// Commons Lang's notEmpty rejects both null and the empty string. The pattern check
			// below then requires the whole name to be word characters, hyphens or dots, so
			// "chat-client.v2" passes while "chat client" or "app/1" throws.
			org.apache.commons.lang3.Validate.notEmpty((java.lang.CharSequence)applicationName, "applicationName=empty", new object[0]);
			if (!global::java.lang.String.instancehelper_matches(applicationName, "\\A[\\-\\w\\.]+\\z"))
			{
				throw new global::java.lang.IllegalArgumentException("applicationName must not contain any characters other than word characters, the hyphen and the dot");
			}
			org.apache.commons.lang3.Validate.notEmpty((java.lang.CharSequence)xmppServerHost, "xmppServerHost=empty", new object[0]);
			org.apache.commons.lang3.Validate.notEmpty((java.lang.CharSequence)xmppServerDomain, "xmppServerDomain=empty", new object[0]);
			// Zero and negative ports are rejected; any positive int passes.
			if (xmppServerPort <= 0)
			{
				throw new global::java.lang.IllegalArgumentException("port must not be less or equal to zero");
			}
			org.apache.commons.lang3.Validate.notNull(sslContextSupport, "sslContextSupport=null", new object[0]);
		}

		/// <summary>
		/// Returns the application name given to the constructor, which XmppConnectionSettings
		/// exposes as the resource.
		/// </summary>
		public virtual string getResource()
		{
			return this.applicationName;
		}

		public virtual string getHost()
		{
			return this.host;
		}

		public virtual string getDomain()
		{
			return this.domain;
		}

		public virtual int getPort()
		{
			return this.port;
		}

		public virtual bool isUseTls()
		{
			return this.useTls;
		}

		public virtual global::de.cyteren.security.auth.SSLContextSupport getSSLContextSupport()
		{
			return this.sslContextSupport;
		}
	}
}
