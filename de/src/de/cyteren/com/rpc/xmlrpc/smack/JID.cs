/*
 * Holds an XMPP address split into user, domain and resource, and serves as the RPC transport
 * token for the XMPP client. Instances come either from parsing a full address string or from a
 * live connection. In the second case the target keeps the connection's domain and takes a user
 * and optional resource from the caller. The three parts feed string output, conversion to a jxmpp
 * Jid, and value equality.
 */
namespace de.cyteren.com.rpc.xmlrpc.smack
{
	[global::IKVM.Attributes.Implements(new string[] { "de.cyteren.com.rpc.common.RpcTransportToken" })]
	public class JID : global::java.lang.Object, global::de.cyteren.com.rpc.common.RpcTransportToken
	{
		private string _user;
		private string _server;
		private string _resource;

		public JID(string @string)
		{
			_user = global::org.jxmpp.util.XmppStringUtils.parseLocalpart(@string);
			_server = global::org.jxmpp.util.XmppStringUtils.parseDomain(@string);
			_resource = global::org.jxmpp.util.XmppStringUtils.parseResource(@string);
			// Only the domain is required: Validate.notEmpty throws when it comes out null or
			// empty, while a missing user or resource is accepted.
			global::org.apache.commons.lang3.Validate.notEmpty(_server, "Invalid JID", new object[] {  });
		}

		// Returns null while the connection has no user, as before login. The resource of the
		// logged-in address is dropped because only the bare address string is parsed.
		public static global::de.cyteren.com.rpc.xmlrpc.smack.JID fetchFromConnection(global::org.jivesoftware.smack.XMPPConnection xmppConnection)
		{
			global::org.apache.commons.lang3.Validate.notNull(xmppConnection, "xmppConnection=null", new object[] {  });
			global::org.jxmpp.jid.EntityFullJid user = xmppConnection.getUser();
			if (user != null)
			{
				return new global::de.cyteren.com.rpc.xmlrpc.smack.JID(((global::org.jxmpp.jid.EntityJid)user).asEntityBareJidString());
			}

			return null;
		}

		// Example: target user "svc", resource "r1" and a connection logged in as me@host give
		// svc@host/r1, and an empty resource gives svc@host. An empty username throws before the
		// connection is read, and a connection without a user yields null.
		public static global::de.cyteren.com.rpc.xmlrpc.smack.JID createJidForTarget(global::org.jivesoftware.smack.XMPPConnection xmppConnection, string targetUsername, string targetResource)
		{
			global::org.apache.commons.lang3.Validate.notEmpty(targetUsername, "targetUsername=empty", new object[] {  });
			global::de.cyteren.com.rpc.xmlrpc.smack.JID connectionJid = global::de.cyteren.com.rpc.xmlrpc.smack.JID.fetchFromConnection(xmppConnection);
			if (connectionJid != null)
			{
				string jidString = new global::java.lang.StringBuilder().append(targetUsername).append("@").append(connectionJid.getServer()).toString();
				if (!global::org.apache.commons.lang3.StringUtils.isEmpty(targetResource))
				{
					jidString = new global::java.lang.StringBuilder().append(jidString).append("/").append(targetResource).toString();
				}

				return new global::de.cyteren.com.rpc.xmlrpc.smack.JID(jidString);
			}

			return null;
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "org.jxmpp.stringprep.XmppStringprepException" })]
		public virtual global::org.jxmpp.jid.Jid toJid()
		{
			// Can throw XmppStringprepException when the stored parts fail jxmpp's validation.
			return global::org.jxmpp.jid.impl.JidCreate.from(_user, _server, _resource);
		}

		public virtual string getIdentifierString()
		{
			// A null or empty user or resource is left out together with its separator, so a
			// domain-only token prints as just the domain.
			global::java.lang.StringBuilder builder = new global::java.lang.StringBuilder();
			if (!global::org.apache.commons.lang3.StringUtils.isEmpty(_user))
			{
				builder.append(_user);
				builder.append("@");
			}

			builder.append(_server);
			if (!global::org.apache.commons.lang3.StringUtils.isEmpty(_resource))
			{
				builder.append("/");
				builder.append(_resource);
			}

			return builder.toString();
		}

		public virtual string getUser()
		{
			return _user;
		}

		public virtual void setUser(string user)
		{
			global::org.apache.commons.lang3.Validate.notEmpty(user, "user=empty", new object[] {  });
			_user = user;
		}

		public virtual string getServer()
		{
			return _server;
		}

		public virtual void setServer(string server)
		{
			global::org.apache.commons.lang3.Validate.notEmpty(server, "server=empty", new object[] {  });
			_server = server;
		}

		public virtual string getResource()
		{
			return _resource;
		}

		// Unlike the user and server setters, this one accepts null or empty, which removes the
		// resource from getIdentifierString output.
		public virtual void setResource(string resource)
		{
			_resource = resource;
		}

		public override string toString()
		{
			return getIdentifierString();
		}

		public override int hashCode()
		{
			// Mixes the same three fields that equals compares, with null counting as 0, so equal
			// tokens always hash equal.
			int result = 1;
			result = 31 * result + (_resource != null ? global::java.lang.String.instancehelper_hashCode(_resource) : 0);
			result = 31 * result + (_server != null ? global::java.lang.String.instancehelper_hashCode(_server) : 0);
			result = 31 * result + (_user != null ? global::java.lang.String.instancehelper_hashCode(_user) : 0);
			return result;
		}

		public override bool equals(object obj)
		{
			if ((object)this == obj)
			{
				return true;
			}

			if (obj == null)
			{
				return false;
			}

			// The exact runtime type must match, so an instance of a subclass never equals a plain
			// JID.
			if (GetType() != obj.GetType())
			{
				return false;
			}

			global::de.cyteren.com.rpc.xmlrpc.smack.JID other = (global::de.cyteren.com.rpc.xmlrpc.smack.JID)obj;
			if (_resource == null)
			{
				if (other._resource != null)
				{
					return false;
				}
			}
			else if (!_resource.Equals(other._resource))
			{
				return false;
			}

			if (_server == null)
			{
				if (other._server != null)
				{
					return false;
				}
			}
			else if (!_server.Equals(other._server))
			{
				return false;
			}

			if (_user == null)
			{
				if (other._user != null)
				{
					return false;
				}
			}
			else if (!_user.Equals(other._user))
			{
				return false;
			}

			return true;
		}
	}
}
