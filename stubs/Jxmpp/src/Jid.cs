// Stand-in for jxmpp (org.jxmpp): Jid and its kinds, JidCreate, Resourcepart, XmppStringUtils, XmppStringprepException.
namespace org.jxmpp.jid
{
	/// <summary>An XMPP address: [localpart@]domain[/resource].</summary>
	public interface Jid
	{
		string toString();
		bool equals(java.lang.CharSequence other);
	}

	/// <summary>An address with a localpart (a user or room).</summary>
	public interface EntityJid : Jid
	{
		string asEntityBareJidString();
	}

	public interface EntityFullJid : EntityJid
	{
	}
}

namespace org.jxmpp.jid.impl
{
	using org.jxmpp.jid.parts;
	using org.jxmpp.stringprep;
	using org.jxmpp.util;

	public static class JidCreate
	{
		public static Jid from(string localpart, string domain, string resource)
		{
			if (string.IsNullOrEmpty(domain))
				throw new XmppStringprepException(domain, "domain must not be empty");
			localpart = string.IsNullOrEmpty(localpart) ? null : localpart.ToLowerInvariant();
			resource = string.IsNullOrEmpty(resource) ? null : resource;
			domain = domain.ToLowerInvariant();
			if (localpart == null)
				return new DomainJid(domain, resource);
			return resource == null ? new EntityJidImpl(localpart, domain, null) : new EntityFullJidImpl(localpart, domain, resource);
		}

		public static Jid from(string jid)
		{
			if (jid == null)
				throw new XmppStringprepException(jid, "jid must not be null");
			return from(XmppStringUtils.parseLocalpart(jid), XmppStringUtils.parseDomain(jid), XmppStringUtils.parseResource(jid));
		}
	}

	internal class DomainJid : java.lang.Object, Jid
	{
		private readonly string localpart, domain, resource;

		internal DomainJid(string localpart, string domain, string resource)
		{
			this.localpart = localpart;
			this.domain = domain;
			this.resource = resource;
		}

		internal DomainJid(string domain, string resource) : this(null, domain, resource)
		{
		}

		public string asBareJidString() => localpart == null ? domain : localpart + "@" + domain;
		public override string toString() => resource == null ? asBareJidString() : asBareJidString() + "/" + resource;
		public bool equals(java.lang.CharSequence other) => other.ToObject() != null && toString() == java.lang.Object.instancehelper_toString(other.ToObject());
		public override bool equals(object obj) => obj is Jid other && toString() == other.toString();
		public override int hashCode() => java.lang.String.instancehelper_hashCode(toString());
	}

	internal class EntityJidImpl : DomainJid, EntityJid
	{
		internal EntityJidImpl(string localpart, string domain, string resource) : base(localpart, domain, resource)
		{
		}

		public string asEntityBareJidString() => asBareJidString();
	}

	internal sealed class EntityFullJidImpl : EntityJidImpl, EntityFullJid
	{
		internal EntityFullJidImpl(string localpart, string domain, string resource) : base(localpart, domain, resource)
		{
		}
	}
}

namespace org.jxmpp.jid.parts
{
	public sealed class Resourcepart : java.lang.Object
	{
		private readonly string value;

		private Resourcepart(string value) { this.value = value; }

		public static Resourcepart from(string resource)
		{
			if (string.IsNullOrEmpty(resource))
				throw new stringprep.XmppStringprepException(resource, "resourcepart must not be empty");
			// Counts UTF-16 characters, while jxmpp limits a part to 1023 bytes of its UTF-8 form,
			// so multi-byte text longer than jxmpp allows passes here.
			if (resource.Length > 1023)
				throw new stringprep.XmppStringprepException(resource, "resourcepart is longer than 1023 characters");
			return new Resourcepart(resource);
		}

		public override string toString() => value;
		public override bool equals(object obj) => obj is Resourcepart other && other.value == value;
		public override int hashCode() => java.lang.String.instancehelper_hashCode(value);
	}
}

namespace org.jxmpp.stringprep
{
	public class XmppStringprepException : java.io.IOException
	{
		private readonly string causingString;

		public XmppStringprepException(string causingString, string message) : base("XmppStringprepException caused by '" + causingString + "': " + message)
		{
			this.causingString = causingString;
		}

		public string getCausingString() => causingString;
	}
}

namespace org.jxmpp.util
{
	public static class XmppStringUtils
	{
		/// <summary>The part before '@' (only when the '@' comes before any '/'), else "".</summary>
		public static string parseLocalpart(string jid)
		{
			int at = jid.IndexOf('@');
			int slash = jid.IndexOf('/');
			if (at <= 0 || (slash >= 0 && slash < at))
				return "";
			return jid.Substring(0, at);
		}

		public static string parseDomain(string jid)
		{
			int slash = jid.IndexOf('/');
			int at = jid.IndexOf('@');
			if (slash >= 0 && at > slash)
				at = -1;
			int end = slash >= 0 ? slash : jid.Length;
			return jid.Substring(at + 1, end - at - 1);
		}

		public static string parseResource(string jid)
		{
			int slash = jid.IndexOf('/');
			return slash < 0 || slash + 1 >= jid.Length ? "" : jid.Substring(slash + 1);
		}
	}
}
