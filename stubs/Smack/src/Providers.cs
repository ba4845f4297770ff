// Stand-in for Smack 4 (org.jivesoftware.smack.provider, .iqrequest, .filter): IQ providers, IQ request handlers,
// stanza filters and the parsing of incoming stanzas.
using System.IO;
using System.Collections.Concurrent;
using System.Linq;
using System.Xml.Linq;
using org.jivesoftware.smack.packet;
using org.jivesoftware.smack.xml;
using org.jxmpp.jid;
using org.jxmpp.jid.impl;

namespace org.jivesoftware.smack.provider
{
	public abstract class IQProvider : java.lang.Object
	{
		public abstract IQ parse(XmlPullParser parser, int initialDepth, XmlEnvironment xmlEnvironment);
	}

	public static class ProviderManager
	{
		private static readonly ConcurrentDictionary<(string, string), IQProvider> IqProviders = new ConcurrentDictionary<(string, string), IQProvider>();

		public static void addIQProvider(string elementName, string @namespace, object provider)
		{
			if (provider is not IQProvider iqProvider)
				throw new java.lang.IllegalArgumentException("Provider must be an IQProvider");
			IqProviders[(elementName, @namespace)] = iqProvider;
		}

		public static IQProvider getIQProvider(string elementName, string @namespace) =>
			IqProviders.TryGetValue((elementName, @namespace), out IQProvider provider) ? provider : null;
	}

	/// <summary>Turns an incoming stanza into a Stanza: an IQ through its registered provider, else a plain IQ.</summary>
	internal static class StanzaParser
	{
		private static readonly XNamespace StanzaErrors = "urn:ietf:params:xml:ns:xmpp-stanzas";

		/// <summary>The IQ that the element is, or null for messages and presences.</summary>
		internal static Stanza Parse(XElement element)
		{
			// Messages and presences give null in this stub, whereas Smack parses them into
			// Message and Presence stanzas.
			if (element.Name.LocalName != "iq")
				return null;
			IQ iq = null;
			XElement child = element.Elements().FirstOrDefault(e => e.Name.LocalName != "error");
			IQProvider provider = child == null ? null : ProviderManager.getIQProvider(child.Name.LocalName, child.Name.NamespaceName);
			if (provider != null)
			{
				XmlPullParser parser = SmackXmlParser.newXmlParser(new StringReader(child.ToString(SaveOptions.DisableFormatting)));
				parser.next();
				iq = provider.parse(parser, parser.getDepth(), new XmlEnvironment());
			}
			// Without a provider, every IQ becomes an EmptyResultIQ in this stub, whatever its
			// type or child; Smack gives an UnparsedIQ for an unknown child and an ErrorIQ for a
			// childless error.
			iq ??= new EmptyResultIQ();
			iq.setStanzaId((string)element.Attribute("id"));
			iq.setFrom(ParseJid((string)element.Attribute("from")));
			iq.setTo(ParseJid((string)element.Attribute("to")));
			iq.setType((string)element.Attribute("type") switch
			{
				"set" => IQ.Type.set,
				"result" => IQ.Type.result,
				"error" => IQ.Type.error,
				_ => IQ.Type.get,
			});
			XElement error = element.Elements().FirstOrDefault(e => e.Name.LocalName == "error");
			if (error != null)
			{
				XElement condition = error.Elements().FirstOrDefault(e => e.Name.Namespace == StanzaErrors && e.Name.LocalName != "text");
				iq.setError(new StanzaError((string)error.Attribute("type"), condition?.Name.LocalName ?? "undefined-condition", error.Element(StanzaErrors + "text")?.Value));
			}
			return iq;
		}

		private static Jid ParseJid(string jid)
		{
			try
			{
				return string.IsNullOrEmpty(jid) ? null : JidCreate.from(jid);
			}
			catch (org.jxmpp.stringprep.XmppStringprepException)
			{
				return null;
			}
		}
	}
}

namespace org.jivesoftware.smack.iqrequest
{
	public interface IQRequestHandler
	{
		public enum Mode { sync, async }

		IQ handleIQRequest(IQ iqRequest);
		Mode getMode();
		IQ.Type getType();
		string getElement();
		string getNamespace();
	}

	public abstract class AbstractIqRequestHandler : java.lang.Object, IQRequestHandler
	{
		private readonly string element;
		private readonly string @namespace;
		private readonly IQ.Type type;
		private readonly IQRequestHandler.Mode mode;

		protected AbstractIqRequestHandler(string element, string @namespace, IQ.Type type, IQRequestHandler.Mode mode)
		{
			if (type != IQ.Type.get && type != IQ.Type.set)
				throw new java.lang.IllegalArgumentException("Only get and set IQ type allowed");
			this.element = element;
			this.@namespace = @namespace;
			this.type = type;
			this.mode = mode;
		}

		public abstract IQ handleIQRequest(IQ iqRequest);
		public IQRequestHandler.Mode getMode() => mode;
		public IQ.Type getType() => type;
		public string getElement() => element;
		public string getNamespace() => @namespace;
	}
}

namespace org.jivesoftware.smack.filter
{
	public interface StanzaFilter
	{
		bool accept(Stanza stanza);
	}

	public class StanzaIdFilter : java.lang.Object, StanzaFilter
	{
		private readonly string stanzaId;

		/// <summary>
		/// A stanza without an id is accepted in this stub and then leaves the filter matching
		/// nothing; Smack's constructor throws for a null or empty id.
		/// </summary>
		public StanzaIdFilter(Stanza stanza) { stanzaId = stanza.getStanzaId(); }

		public bool accept(Stanza stanza) => stanzaId != null && stanzaId == stanza.getStanzaId();
	}

	public class StanzaTypeFilter : java.lang.Object, StanzaFilter
	{
		private readonly java.lang.Class stanzaType;

		public StanzaTypeFilter(java.lang.Class stanzaType) { this.stanzaType = stanzaType; }

		public bool accept(Stanza stanza) => stanzaType.isInstance(stanza);
	}

	public class AndFilter : java.lang.Object, StanzaFilter
	{
		private readonly StanzaFilter[] filters;

		public AndFilter(params StanzaFilter[] filters) { this.filters = filters; }

		public bool accept(Stanza stanza) => filters.All(f => f.accept(stanza));
	}
}
