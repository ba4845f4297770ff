// Stand-in for Smack 3 (org.jivesoftware.smack.packet): Packet, Message, Presence, IQ, packet extensions, XMPPError
// and StreamError.
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace org.jivesoftware.smack.packet
{
	public interface PacketExtension
	{
		string getElementName();
		string getNamespace();
		string toXML();
	}

	/// <summary>An extension that no provider parsed: the element as received.</summary>
	internal sealed class DefaultPacketExtension : java.lang.Object, PacketExtension
	{
		internal readonly XElement Element;

		internal DefaultPacketExtension(XElement element) { Element = element; }

		public string getElementName() => Element.Name.LocalName;
		public string getNamespace() => Element.Name.NamespaceName;
		public string toXML() => Element.ToString(SaveOptions.DisableFormatting);
	}

	public abstract class Packet : java.lang.Object
	{
		private static readonly string Prefix = System.Guid.NewGuid().ToString("N").Substring(0, 5) + "-";
		private static long id;

		private string packetID;
		private string to, from;
		private XMPPError error;
		private readonly List<PacketExtension> extensions = new List<PacketExtension>();

		public static string nextID() => Prefix + Interlocked.Increment(ref id);

		/// <summary>The packet's id, given one on first use.</summary>
		public string getPacketID() => packetID ??= nextID();
		public void setPacketID(string packetID) => this.packetID = packetID;
		public string getTo() => to;
		public void setTo(string to) => this.to = to;
		public string getFrom() => from;
		public void setFrom(string from) => this.from = from;
		public XMPPError getError() => error;
		public void setError(XMPPError error) => this.error = error;
		public void addExtension(PacketExtension extension) => extensions.Add(extension);

		public PacketExtension getExtension(string @namespace) => getExtension(null, @namespace);

		/// <summary>The first extension of the element name (any, when null) and namespace.</summary>
		public PacketExtension getExtension(string elementName, string @namespace) =>
			extensions.FirstOrDefault(e => (elementName == null || e.getElementName() == elementName) && e.getNamespace() == @namespace);

		internal IEnumerable<PacketExtension> Extensions => extensions;

		public abstract string toXML();

		public override string toString() => toXML();

		/// <summary>The id, to and from attributes, with a leading space each.</summary>
		internal string Attributes()
		{
			var sb = new StringBuilder();
			sb.Append(" id=\"").Append(SecurityElement.Escape(getPacketID())).Append('"');
			if (to != null) sb.Append(" to=\"").Append(SecurityElement.Escape(to)).Append('"');
			if (from != null) sb.Append(" from=\"").Append(SecurityElement.Escape(from)).Append('"');
			return sb.ToString();
		}

		/// <summary>The extensions' and the error's XML.</summary>
		internal string ExtensionsXml()
		{
			var sb = new StringBuilder();
			foreach (var extension in extensions)
				sb.Append(extension.toXML());
			if (error != null)
				sb.Append(error.toXML());
			return sb.ToString();
		}
	}

	public class Message : Packet
	{
		public sealed class Type : java.lang.Enum
		{
			public static readonly Type normal = new Type("normal", 0);
			public static readonly Type chat = new Type("chat", 1);
			public static readonly Type groupchat = new Type("groupchat", 2);
			public static readonly Type headline = new Type("headline", 3);
			public static readonly Type error = new Type("error", 4);
			internal static readonly Type[] Values = { normal, chat, groupchat, headline, error };

			private Type(string name, int ordinal) : base(name, ordinal)
			{
			}
		}

		private Type type = Type.normal;
		private string subject, body, thread;

		public Message()
		{
		}

		public Message(string to, Type type)
		{
			setTo(to);
			this.type = type;
		}

		public Type getType() => type;
		public void setType(Type type) => this.type = type;
		public string getSubject() => subject;
		public void setSubject(string subject) => this.subject = subject;
		public string getBody() => body;
		public void setBody(string body) => this.body = body;
		public string getThread() => thread;
		public void setThread(string thread) => this.thread = thread;

		public override string toXML()
		{
			var sb = new StringBuilder("<message").Append(Attributes());
			if (type != Type.normal)
				sb.Append(" type=\"").Append(type.name()).Append('"');
			sb.Append('>');
			if (subject != null) sb.Append("<subject>").Append(SecurityElement.Escape(subject)).Append("</subject>");
			if (body != null) sb.Append("<body>").Append(SecurityElement.Escape(body)).Append("</body>");
			if (thread != null) sb.Append("<thread>").Append(SecurityElement.Escape(thread)).Append("</thread>");
			return sb.Append(ExtensionsXml()).Append("</message>").ToString();
		}
	}

	public class Presence : Packet
	{
		public sealed class Type : java.lang.Enum
		{
			public static readonly Type available = new Type("available", 0);
			public static readonly Type unavailable = new Type("unavailable", 1);
			public static readonly Type subscribe = new Type("subscribe", 2);
			public static readonly Type subscribed = new Type("subscribed", 3);
			public static readonly Type unsubscribe = new Type("unsubscribe", 4);
			public static readonly Type unsubscribed = new Type("unsubscribed", 5);
			public static readonly Type error = new Type("error", 6);
			internal static readonly Type[] Values = { available, unavailable, subscribe, subscribed, unsubscribe, unsubscribed, error };

			private Type(string name, int ordinal) : base(name, ordinal)
			{
			}
		}

		public sealed class Mode : java.lang.Enum
		{
			public static readonly Mode chat = new Mode("chat", 0);
			public static readonly Mode available = new Mode("available", 1);
			public static readonly Mode away = new Mode("away", 2);
			public static readonly Mode xa = new Mode("xa", 3);
			public static readonly Mode dnd = new Mode("dnd", 4);
			internal static readonly Mode[] Values = { chat, available, away, xa, dnd };

			private Mode(string name, int ordinal) : base(name, ordinal)
			{
			}
		}

		private Type type;
		private Mode mode;
		private string status;
		private int priority = int.MinValue;

		public Presence(Type type)
		{
			this.type = type;
		}

		public Type getType() => type;
		public void setType(Type type) => this.type = type;

		/// <summary>The presence mode; null when none was given, which means available.</summary>
		public Mode getMode() => mode;
		public void setMode(Mode mode) => this.mode = mode;
		public string getStatus() => status;
		public void setStatus(string status) => this.status = status;

		/// <summary>The priority; Integer.MIN_VALUE when none was given.</summary>
		public int getPriority() => priority;

		public void setPriority(int priority)
		{
			if (priority < -128 || priority > 128)
				throw new java.lang.IllegalArgumentException("Priority value " + priority + " is not valid. Valid range is -128 through 128.");
			this.priority = priority;
		}

		public override string toXML()
		{
			var sb = new StringBuilder("<presence").Append(Attributes());
			if (type != Type.available)
				sb.Append(" type=\"").Append(type.name()).Append('"');
			sb.Append('>');
			if (status != null) sb.Append("<status>").Append(SecurityElement.Escape(status)).Append("</status>");
			if (priority != int.MinValue) sb.Append("<priority>").Append(priority).Append("</priority>");
			if (mode != null && mode != Mode.available) sb.Append("<show>").Append(mode.name()).Append("</show>");
			return sb.Append(ExtensionsXml()).Append("</presence>").ToString();
		}
	}

	public abstract class IQ : Packet
	{
		public sealed class Type : java.lang.Object
		{
			public static readonly Type GET = new Type("get");
			public static readonly Type SET = new Type("set");
			public static readonly Type RESULT = new Type("result");
			public static readonly Type ERROR = new Type("error");

			private readonly string value;

			private Type(string value) { this.value = value; }

			/// <summary>
			/// Smack 3 lowercases the text before matching, so "GET" gives GET there. This stub
			/// matches case-sensitively and gives null for any other case, which setType then turns
			/// into GET.
			/// </summary>
			public static Type fromString(string type) => type switch
			{
				"get" => GET,
				"set" => SET,
				"result" => RESULT,
				"error" => ERROR,
				_ => null,
			};

			public override string toString() => value;
		}

		private Type type = Type.GET;

		public Type getType() => type;
		public void setType(Type type) => this.type = type ?? Type.GET;

		/// <summary>The child element's XML; null when the iq has none.</summary>
		public abstract string getChildElementXML();

		public override string toXML()
		{
			var sb = new StringBuilder("<iq").Append(Attributes()).Append(" type=\"").Append(type).Append("\">");
			string child = getChildElementXML();
			if (child != null)
				sb.Append(child);
			return sb.Append(ExtensionsXml()).Append("</iq>").ToString();
		}
	}

	/// <summary>An iq whose child element no provider parsed; also the iq that this library sends itself.</summary>
	internal sealed class UnparsedIQ : IQ
	{
		internal readonly XElement Child;

		internal UnparsedIQ(XElement child) { Child = child; }

		public override string getChildElementXML() => Child?.ToString(SaveOptions.DisableFormatting);
	}

	public class XMPPError : java.lang.Object
	{
		/// <summary>
		/// The table holds only part of the stanza error conditions. A condition missing from it,
		/// such as jid-malformed or resource-constraint, gets code 0 and type cancel here. Smack 3
		/// gives such conditions their legacy codes and types, for example 400 with modify for
		/// jid-malformed and 500 with wait for resource-constraint.
		/// </summary>
		private static readonly Dictionary<string, (int code, string type)> Conditions = new Dictionary<string, (int, string)>
		{
			["bad-request"] = (400, "modify"), ["not-authorized"] = (401, "auth"), ["forbidden"] = (403, "auth"),
			["item-not-found"] = (404, "cancel"), ["not-allowed"] = (405, "cancel"), ["not-acceptable"] = (406, "modify"),
			["registration-required"] = (407, "auth"), ["conflict"] = (409, "cancel"), ["internal-server-error"] = (500, "wait"),
			["feature-not-implemented"] = (501, "cancel"), ["service-unavailable"] = (503, "cancel"), ["remote-server-timeout"] = (504, "wait"),
		};

		private readonly int code;
		private readonly string condition;
		private readonly string message;

		internal XMPPError(int code, string condition, string message)
		{
			this.condition = condition;
			this.message = message;
			this.code = code != 0 || condition == null ? code : Conditions.TryGetValue(condition, out var known) ? known.code : 0;
		}

		/// <summary>An error of the given condition, e.g. "forbidden", with its legacy code.</summary>
		internal XMPPError(string condition, string message) : this(0, condition, message)
		{
		}

		/// <summary>The legacy error code, e.g. 403; from the condition when the server gave none.</summary>
		public int getCode() => code;

		public override string toString() => (condition ?? "") + "(" + code + ")" + (message == null ? "" : " " + message);

		internal string toXML()
		{
			string type = condition != null && Conditions.TryGetValue(condition, out var known) ? known.type : "cancel";
			var sb = new StringBuilder("<error code=\"").Append(code).Append("\" type=\"").Append(type).Append("\">");
			if (condition != null)
				sb.Append('<').Append(condition).Append(" xmlns=\"urn:ietf:params:xml:ns:xmpp-stanzas\"/>");
			if (message != null)
				sb.Append("<text xmlns=\"urn:ietf:params:xml:ns:xmpp-stanzas\">").Append(SecurityElement.Escape(message)).Append("</text>");
			return sb.Append("</error>").ToString();
		}
	}

	public class StreamError : java.lang.Object
	{
		private readonly string code;

		internal StreamError(string code) { this.code = code; }

		/// <summary>The stream error condition, e.g. "conflict".</summary>
		public string getCode() => code;

		public override string toString() => "stream:error (" + code + ")";
	}
}
