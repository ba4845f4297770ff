// Stand-in for the XmlPull API (org.xmlpull.v1): XmlPullParser and a parser over System.Xml.XmlReader.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace org.xmlpull.v1
{
	public interface XmlPullParser
	{
		public const int START_DOCUMENT = 0;
		public const int END_DOCUMENT = 1;
		public const int START_TAG = 2;
		public const int END_TAG = 3;
		public const int TEXT = 4;

		int next();
		int getEventType();
		string nextText();
		string getName();
		string getNamespace();
		string getText();
		int getDepth();
		int getAttributeCount();
		string getAttributeName(int index);
		string getAttributeValue(int index);
		string getAttributeValue(string @namespace, string name);
	}

	public class XmlPullParserException : Exception
	{
		public XmlPullParserException(string message, Exception cause = null) : base(message, cause)
		{
		}
	}

	public class XmlPullParserFactory
	{
		public static XmlPullParserFactory newInstance() => new XmlPullParserFactory();

		/// <summary>
		/// Parsers from this factory always process namespaces. In XmlPull they do so only after
		/// the factory is set to namespace aware or the namespace feature is turned on.
		/// </summary>
		public XmlReaderPullParser newPullParser() => new XmlReaderPullParser();
	}

	/// <summary>
	/// Pull parser over an XmlReader. Reads lazily, so it can follow an endless stream such as an XMPP
	/// session; namespaces are processed; an empty element gives a START_TAG and an END_TAG.
	/// </summary>
	public class XmlReaderPullParser : XmlPullParser
	{
		private XmlReader reader;
		private int eventType = XmlPullParser.START_DOCUMENT;
		private bool pendingEndOfEmpty;
		private int depth;
		private string name, ns, text;
		private readonly List<KeyValuePair<(string ns, string name), string>> attributes = new List<KeyValuePair<(string, string), string>>();

		public void setInput(TextReader input)
		{
			var settings = new XmlReaderSettings
			{
				ConformanceLevel = ConformanceLevel.Fragment,
				DtdProcessing = DtdProcessing.Prohibit,
				IgnoreComments = true,
				IgnoreProcessingInstructions = true,
				CheckCharacters = false,
				CloseInput = false,
			};
			reader = XmlReader.Create(input, settings);
			eventType = XmlPullParser.START_DOCUMENT;
			pendingEndOfEmpty = false;
			depth = 0;
		}

		public int getEventType() => eventType;
		public string getName() => eventType == XmlPullParser.START_TAG || eventType == XmlPullParser.END_TAG ? name : null;
		public string getNamespace() => eventType == XmlPullParser.START_TAG || eventType == XmlPullParser.END_TAG ? ns : null;
		public string getText() => eventType == XmlPullParser.TEXT ? text : null;
		public int getDepth() => depth;
		public int getAttributeCount() => eventType == XmlPullParser.START_TAG ? attributes.Count : -1;
		public string getAttributeName(int index) => attributes[index].Key.name;
		public string getAttributeValue(int index) => attributes[index].Value;

		public string getAttributeValue(string @namespace, string name)
		{
			foreach (var a in attributes)
				if (a.Key.name == name && (string.IsNullOrEmpty(@namespace) ? a.Key.ns.Length == 0 : a.Key.ns == @namespace))
					return a.Value;
			return null;
		}

		public int next()
		{
			try
			{
				if (eventType == XmlPullParser.END_TAG)
					depth--;
				if (pendingEndOfEmpty)
				{
					pendingEndOfEmpty = false;
					attributes.Clear();
					return eventType = XmlPullParser.END_TAG;
				}
				while (true)
				{
					if (!reader.Read())
						return eventType = XmlPullParser.END_DOCUMENT;
					switch (reader.NodeType)
					{
						case XmlNodeType.Element:
							name = reader.LocalName;
							ns = reader.NamespaceURI;
							depth++;
							attributes.Clear();
							if (reader.MoveToFirstAttribute())
							{
								do
								{
									if (reader.Prefix != "xmlns" && reader.Name != "xmlns")
										attributes.Add(new KeyValuePair<(string, string), string>((reader.NamespaceURI, reader.LocalName), reader.Value));
								} while (reader.MoveToNextAttribute());
								reader.MoveToElement();
							}
							pendingEndOfEmpty = reader.IsEmptyElement;
							return eventType = XmlPullParser.START_TAG;
						case XmlNodeType.EndElement:
							name = reader.LocalName;
							ns = reader.NamespaceURI;
							attributes.Clear();
							return eventType = XmlPullParser.END_TAG;
						case XmlNodeType.Text:
						case XmlNodeType.CDATA:
						case XmlNodeType.Whitespace:
						case XmlNodeType.SignificantWhitespace:
							text = reader.Value;
							return eventType = XmlPullParser.TEXT;
					}
				}
			}
			catch (XmlException e)
			{
				throw new XmlPullParserException(e.Message, e);
			}
		}

		/// <summary>On a XmlPullParser.START_TAG: the element's text, leaving the parser on its XmlPullParser.END_TAG.</summary>
		public string nextText()
		{
			if (eventType != XmlPullParser.START_TAG)
				throw new XmlPullParserException("parser must be on XmlPullParser.START_TAG to read next text");
			var sb = new StringBuilder();
			int e = next();
			while (e == XmlPullParser.TEXT)
			{
				sb.Append(text);
				e = next();
			}
			if (e != XmlPullParser.END_TAG)
				throw new XmlPullParserException("XmlPullParser.END_TAG expected after the element's text");
			return sb.ToString();
		}
	}
}
