// Stand-in for Smack: cuts an XMPP stream into its header and its top-level elements before they are parsed,
// since an XmlReader on the network may wait for bytes past a complete element (its text parsing reads ahead).
// The phone-server stand-in reads its clients' streams with this file too.
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace SmackTransport
{
	internal sealed class StanzaFramer
	{
		private static readonly UTF8Encoding Utf8 = new UTF8Encoding(false);
		private readonly Stream stream;
		private byte[] buffer = new byte[8192];
		private int length;
		private bool inStream;

		public StanzaFramer(Stream stream) => this.stream = stream;

		/// <summary>The stream header's start tag, e.g. "&lt;stream:stream from='x' ...&gt;"; null when the stream ends first.</summary>
		public string ReadHeader()
		{
			inStream = false;
			return Next();
		}

		/// <summary>The next top-level element, parsed with the stream's namespaces; null at the stream's end.</summary>
		public XElement ReadElement()
		{
			string xml = Next();
			if (xml == null)
				return null;
			var context = new XmlParserContext(null, new XmlNamespaceManager(new NameTable()), null, XmlSpace.None);
			context.NamespaceManager.AddNamespace("", "jabber:client");
			context.NamespaceManager.AddNamespace("stream", "http://etherx.jabber.org/streams");
			var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, IgnoreComments = true, IgnoreProcessingInstructions = true, CheckCharacters = false };
			using var reader = XmlReader.Create(new StringReader(xml), settings, context);
			return XElement.Load(reader);
		}

		/// <summary>Reads until a whole unit is buffered: the header (depth 0 to 1) or an element at depth 1; null at the end tag of the stream or of the input.</summary>
		private string Next()
		{
			while (true)
			{
				int end = Scan(out bool streamEnd, out int start);
				if (streamEnd)
					return null;
				if (end > 0)
				{
					string unit = Utf8.GetString(buffer, start, end - start);
					System.Buffer.BlockCopy(buffer, end, buffer, 0, length - end);
					length -= end;
					return unit;
				}
				if (length == buffer.Length)
					System.Array.Resize(ref buffer, buffer.Length * 2);
				int read = stream.Read(buffer, length, buffer.Length - length);
				if (read <= 0)
					return null;
				length += read;
			}
		}

		/// <summary>The end of the first whole unit in the buffer (0 while incomplete) and where it starts; tags are found by '&lt;' and '&gt;' outside quotes.</summary>
		private int Scan(out bool streamEnd, out int start)
		{
			streamEnd = false;
			start = -1;
			int depth = inStream ? 1 : 0;
			for (int i = 0; i < length; i++)
			{
				if (buffer[i] != '<')
					continue;
				int j = i + 1;
				byte quote = 0;
				for (; j < length; j++)
				{
					byte c = buffer[j];
					if (quote != 0)
						quote = c == quote ? (byte)0 : quote;
					else if (c == '"' || c == '\'')
						quote = c;
					else if (c == '>')
						break;
				}
				if (j >= length)
					return 0;
				byte kind = i + 1 < length ? buffer[i + 1] : (byte)0;
				if (kind == '?' || kind == '!')
				{
					i = j;
					continue;
				}
				if (start < 0)
					start = i;
				if (kind == '/')
					depth--;
				else if (buffer[j - 1] != '/')
					depth++;
				i = j;
				if (depth == 0)
				{
					streamEnd = true;
					return 0;
				}
				if (!inStream)
				{
					inStream = true;
					return j + 1;
				}
				if (depth == 1)
					return j + 1;
			}
			return 0;
		}
	}
}
