// Stand-in for Apache Commons Text (org.apache.commons.text): StringEscapeUtils.escapeXml10.
using System.Text;

namespace org.apache.commons.text
{
	public static class StringEscapeUtils
	{
		/// <summary>
		/// Escapes the five XML entities, writes U+007F..U+0084 and U+0086..U+009F as numeric references and
		/// drops the characters that XML 1.0 does not allow (other control characters, unpaired surrogates,
		/// U+FFFE and U+FFFF).
		/// </summary>
		public static string escapeXml10(string input)
		{
			if (input == null)
				return null;
			var sb = new StringBuilder(input.Length);
			for (int i = 0; i < input.Length; i++)
			{
				char c = input[i];
				switch (c)
				{
					case '&': sb.Append("&amp;"); continue;
					case '<': sb.Append("&lt;"); continue;
					case '>': sb.Append("&gt;"); continue;
					case '"': sb.Append("&quot;"); continue;
					case '\'': sb.Append("&apos;"); continue;
				}
				if (char.IsHighSurrogate(c) && i + 1 < input.Length && char.IsLowSurrogate(input[i + 1]))
				{
					sb.Append(c).Append(input[++i]);
					continue;
				}
				if ((c < 0x20 && c != '\t' && c != '\n' && c != '\r') || char.IsSurrogate(c) || c == '\uFFFE' || c == '\uFFFF')
					continue;
				if ((c >= 0x7F && c <= 0x84) || (c >= 0x86 && c <= 0x9F))
					sb.Append("&#").Append((int)c).Append(';');
				else
					sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
