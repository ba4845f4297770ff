// Stand-in for Smack 4 (org.jivesoftware.smack.xml, .parsing, .util.stringencoder): the XML pull parser API over
// the XmlPull stand-in, SmackParsingException and Base64.
using System;
using System.IO;

namespace org.jivesoftware.smack.xml
{
	public interface XmlPullParser
	{
		/// <summary>
		/// Comments, processing instructions, ignorable whitespace and entity references all come
		/// out as OTHER in this stub, where Smack's Event has a value for each.
		/// </summary>
		public enum Event { START_DOCUMENT, END_DOCUMENT, START_ELEMENT, END_ELEMENT, TEXT_CHARACTERS, OTHER }

		Event next();
		string nextText();
		string getName();
		string getText();
		/// <summary>
		/// Only these five methods are offered in this stub; Smack's parser also has attribute,
		/// namespace and other accessors.
		/// </summary>
		int getDepth();
	}

	public static class SmackXmlParser
	{
		public static XmlPullParser newXmlParser(java.io.Reader reader) => newXmlParser(new JavaReaderTextReader(reader));

		internal static XmlPullParser newXmlParser(TextReader reader)
		{
			var parser = new org.xmlpull.v1.XmlReaderPullParser();
			parser.setInput(reader);
			return new XmlPullParserAdapter(parser);
		}
	}

	public class XmlPullParserException : java.lang.Exception
	{
		public XmlPullParserException(string message) : base(message)
		{
		}

		public XmlPullParserException(Exception cause) : base(cause)
		{
		}
	}

	/// <summary>Smack's parser interface over the XmlPull parser.</summary>
	internal sealed class XmlPullParserAdapter : XmlPullParser
	{
		private readonly org.xmlpull.v1.XmlPullParser parser;

		internal XmlPullParserAdapter(org.xmlpull.v1.XmlPullParser parser) { this.parser = parser; }

		private static XmlPullParser.Event Map(int e) => e switch
		{
			org.xmlpull.v1.XmlPullParser.START_DOCUMENT => XmlPullParser.Event.START_DOCUMENT,
			org.xmlpull.v1.XmlPullParser.END_DOCUMENT => XmlPullParser.Event.END_DOCUMENT,
			org.xmlpull.v1.XmlPullParser.START_TAG => XmlPullParser.Event.START_ELEMENT,
			org.xmlpull.v1.XmlPullParser.END_TAG => XmlPullParser.Event.END_ELEMENT,
			org.xmlpull.v1.XmlPullParser.TEXT => XmlPullParser.Event.TEXT_CHARACTERS,
			_ => XmlPullParser.Event.OTHER,
		};

		public XmlPullParser.Event next()
		{
			try
			{
				return Map(parser.next());
			}
			catch (org.xmlpull.v1.XmlPullParserException e)
			{
				throw new XmlPullParserException(e);
			}
		}

		public string nextText()
		{
			try
			{
				return parser.nextText();
			}
			catch (org.xmlpull.v1.XmlPullParserException e)
			{
				throw new XmlPullParserException(e);
			}
		}

		public string getName() => parser.getName();
		public string getText() => parser.getText();
		public int getDepth() => parser.getDepth();
	}

	/// <summary>A java.io.Reader read as a .NET TextReader.</summary>
	internal sealed class JavaReaderTextReader : TextReader
	{
		private readonly java.io.Reader reader;

		internal JavaReaderTextReader(java.io.Reader reader) { this.reader = reader; }

		public override int Read(char[] buffer, int index, int count)
		{
			int n = reader.read(buffer, index, count);
			return n < 0 ? 0 : n;
		}

		public override int Read()
		{
			var one = new char[1];
			return Read(one, 0, 1) == 0 ? -1 : one[0];
		}

		public override int Peek() => -1;
	}
}

namespace org.jivesoftware.smack.parsing
{
	public class SmackParsingException : java.lang.Exception
	{
		public SmackParsingException(string message) : base(message)
		{
		}
	}
}

namespace org.jivesoftware.smack.util.stringencoder
{
	public static class Base64
	{
		/// <summary>Decodes Base64 (line breaks and blanks are skipped); invalid input throws IllegalArgumentException.</summary>
		public static byte[] decode(string input)
		{
			try
			{
				return Convert.FromBase64String(input);
			}
			catch (FormatException e)
			{
				throw new java.lang.IllegalArgumentException(e.Message, e);
			}
		}
	}
}
