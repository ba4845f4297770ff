// Stand-in for Smack 3 (org.jivesoftware.smack.provider): ProviderManager, IQProvider, PacketExtensionProvider and
// the parsing of incoming packets (through the registered providers).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using org.jivesoftware.smack.packet;
using org.xmlpull.v1;

namespace org.jivesoftware.smack.provider
{
	public interface IQProvider
	{
		IQ parseIQ(XmlPullParser parser);
	}

	public interface PacketExtensionProvider
	{
		PacketExtension parseExtension(XmlPullParser parser);
	}

	public sealed class ProviderManager : java.lang.Object
	{
		/// <summary>
		/// This stub's instance starts with no providers. Smack 3's ProviderManager also loads the
		/// providers listed in smack.providers files on the classpath when it starts up.
		/// </summary>
		private static readonly ProviderManager Instance = new ProviderManager();
		private readonly ConcurrentDictionary<(string, string), IQProvider> iqProviders = new ConcurrentDictionary<(string, string), IQProvider>();
		private readonly ConcurrentDictionary<(string, string), PacketExtensionProvider> extensionProviders = new ConcurrentDictionary<(string, string), PacketExtensionProvider>();

		private ProviderManager()
		{
		}

		public static ProviderManager getInstance() => Instance;

		/// <summary>
		/// Smack 3 also accepts a Class of an IQ here, or of a PacketExtension in
		/// addExtensionProvider, and fills it bean-style while parsing. This stub takes only
		/// provider instances and throws IllegalArgumentException for a Class.
		/// </summary>
		public void addIQProvider(string elementName, string @namespace, object provider)
		{
			if (provider is not IQProvider iqProvider)
				throw new java.lang.IllegalArgumentException("Provider must be an IQProvider");
			iqProviders[(elementName, @namespace)] = iqProvider;
		}

		public void addExtensionProvider(string elementName, string @namespace, object provider)
		{
			if (provider is not PacketExtensionProvider extensionProvider)
				throw new java.lang.IllegalArgumentException("Provider must be a PacketExtensionProvider");
			extensionProviders[(elementName, @namespace)] = extensionProvider;
		}

		internal IQProvider GetIQProvider(XName name) => iqProviders.TryGetValue((name.LocalName, name.NamespaceName), out var p) ? p : null;
		internal PacketExtensionProvider GetExtensionProvider(XName name) => extensionProviders.TryGetValue((name.LocalName, name.NamespaceName), out var p) ? p : null;
	}
}

namespace org.jivesoftware.smack
{
	using org.jivesoftware.smack.provider;

	/// <summary>Turns incoming stanzas into packets: registered providers parse their iqs and extensions.</summary>
	internal static class PacketParser
	{
		private static readonly XNamespace Client = "jabber:client";
		private static readonly XNamespace Stanzas = "urn:ietf:params:xml:ns:xmpp-stanzas";

		internal static Packet Parse(XElement element) => element.Name.LocalName switch
		{
			"message" => ParseMessage(element),
			"presence" => ParsePresence(element),
			"iq" => ParseIQ(element),
			_ => null,
		};

		internal static Message ParseMessage(XElement element)
		{
			var message = new Message();
			string type = (string)element.Attribute("type");
			message.setType(Message.Type.Values.FirstOrDefault(t => t.name() == type) ?? Message.Type.normal);
			message.setSubject(element.Element(element.Name.Namespace + "subject")?.Value);
			message.setBody(element.Element(element.Name.Namespace + "body")?.Value);
			message.setThread(element.Element(element.Name.Namespace + "thread")?.Value);
			Common(message, element);
			return message;
		}

		private static Presence ParsePresence(XElement element)
		{
			string type = (string)element.Attribute("type");
			var presence = new Presence(Presence.Type.Values.FirstOrDefault(t => t.name() == type) ?? Presence.Type.available);
			presence.setStatus(element.Element(element.Name.Namespace + "status")?.Value);
			if (int.TryParse(element.Element(element.Name.Namespace + "priority")?.Value, out int priority) && priority >= -128 && priority <= 128)
				presence.setPriority(priority);
			string show = element.Element(element.Name.Namespace + "show")?.Value;
			presence.setMode(Presence.Mode.Values.FirstOrDefault(m => m.name() == show));
			Common(presence, element);
			return presence;
		}

		private static IQ ParseIQ(XElement element)
		{
			XElement child = element.Elements().FirstOrDefault(e => e.Name.LocalName != "error");
			IQProvider provider = child == null ? null : ProviderManager.getInstance().GetIQProvider(child.Name);
			IQ iq = provider != null ? provider.parseIQ(ParserAt(child)) : new UnparsedIQ(child);
			iq.setType(IQ.Type.fromString((string)element.Attribute("type")));
			iq.setPacketID((string)element.Attribute("id"));
			iq.setTo((string)element.Attribute("to"));
			iq.setFrom((string)element.Attribute("from"));
			SetError(iq, element);
			return iq;
		}

		/// <summary>The attributes, the error and the extensions (children outside the stanza's own namespace).</summary>
		private static void Common(Packet packet, XElement element)
		{
			packet.setPacketID((string)element.Attribute("id"));
			packet.setTo((string)element.Attribute("to"));
			packet.setFrom((string)element.Attribute("from"));
			SetError(packet, element);
			foreach (XElement child in element.Elements().Where(e => e.Name.Namespace != element.Name.Namespace && e.Name.Namespace != Client))
			{
				PacketExtensionProvider provider = ProviderManager.getInstance().GetExtensionProvider(child.Name);
				try
				{
					packet.addExtension(provider != null ? provider.parseExtension(ParserAt(child)) : new DefaultPacketExtension(child));
				}
				catch (Exception)
				{
					packet.addExtension(new DefaultPacketExtension(child));
				}
			}
		}

		private static void SetError(Packet packet, XElement element)
		{
			XElement error = element.Elements().FirstOrDefault(e => e.Name.LocalName == "error");
			if (error == null)
				return;
			XElement condition = error.Elements().FirstOrDefault(e => e.Name.Namespace == Stanzas && e.Name.LocalName != "text");
			int.TryParse((string)error.Attribute("code"), out int code);
			packet.setError(new XMPPError(code, condition?.Name.LocalName, error.Element(Stanzas + "text")?.Value));
		}

		/// <summary>A pull parser standing on the element's start tag.</summary>
		internal static XmlPullParser ParserAt(XElement element)
		{
			var parser = new XmlReaderPullParser();
			parser.setInput(new StringReader(element.ToString(SaveOptions.DisableFormatting)));
			parser.next();
			return parser;
		}

		/// <summary>Reads the element on whose start tag the parser stands, leaving it on the end tag.</summary>
		internal static XElement ReadElement(XmlPullParser parser)
		{
			XElement current = null;
			int eventType = parser.getEventType();
			while (true)
			{
				if (eventType == XmlPullParser.START_TAG)
				{
					var element = new XElement(XName.Get(parser.getName(), parser.getNamespace() ?? ""));
					for (int i = 0; i < parser.getAttributeCount(); i++)
						element.SetAttributeValue(parser.getAttributeName(i), parser.getAttributeValue(i));
					current?.Add(element);
					current = element;
				}
				else if (eventType == XmlPullParser.TEXT)
					current?.Add(new XText(parser.getText()));
				else if (eventType == XmlPullParser.END_TAG)
				{
					if (current.Parent == null)
						return current;
					current = current.Parent;
				}
				else if (eventType == XmlPullParser.END_DOCUMENT)
					throw new XmlPullParserException("Unexpected end of the document");
				eventType = parser.next();
			}
		}
	}
}
