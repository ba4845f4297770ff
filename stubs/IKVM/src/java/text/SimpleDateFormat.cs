// Stand-in for the Java class library: java.text.SimpleDateFormat (numeric patterns such as
// "yyyy-MM-dd'T'HH:mm:ss", in the local time zone) and ParseException.
using System;
using System.Globalization;
using System.Text;

namespace java.text
{
	public class ParseException : java.lang.Exception
	{
		private readonly int errorOffset;

		public ParseException(string s, int errorOffset) : base(s) { this.errorOffset = errorOffset; }

		public virtual int getErrorOffset() => errorOffset;
	}

	public class SimpleDateFormat : java.lang.Object
	{
		private readonly string netFormat;

		public SimpleDateFormat(string pattern)
		{
			netFormat = toNetFormat(pattern);
		}

		/// <summary>Java's pattern letters y M d H m s S carry over; quoted text stays literal.</summary>
		private static string toNetFormat(string pattern)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < pattern.Length; i++)
			{
				char c = pattern[i];
				if (c == '\'')
				{
					int end = pattern.IndexOf('\'', i + 1);
					if (end < 0)
						throw new java.lang.IllegalArgumentException("Unterminated quote");
					string literal = end == i + 1 ? "'" : pattern.Substring(i + 1, end - i - 1);
					foreach (char l in literal)
						sb.Append('\\').Append(l);
					i = end;
				}
				else if ("yMdHmsS".IndexOf(c) >= 0)
					sb.Append(c == 'S' ? 'f' : c);
				else if (char.IsLetter(c))
					throw new java.lang.IllegalArgumentException("Illegal pattern character '" + c + "'");
				else
					sb.Append('\\').Append(c);
			}
			return sb.ToString();
		}

		public virtual string format(java.util.Date date)
		{
			DateTime local = TimeZoneInfo.ConvertTime(DateTimeOffset.FromUnixTimeMilliseconds(date.getTime()), TimeZoneInfo.Local).DateTime;
			return local.ToString(netFormat, CultureInfo.InvariantCulture);
		}

		/// <summary>Reads a date from the start of the text; as in Java, text after the date is ignored.</summary>
		public virtual java.util.Date parse(string source)
		{
			int length = DateTime.MinValue.ToString(netFormat, CultureInfo.InvariantCulture).Length;
			foreach (string candidate in new[] { source, source.Length > length ? source.Substring(0, length) : null })
			{
				if (candidate != null && DateTime.TryParseExact(candidate, netFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out DateTime parsed))
					return new java.util.Date(new DateTimeOffset(parsed).ToUnixTimeMilliseconds());
			}
			throw new ParseException("Unparseable date: \"" + source + "\"", 0);
		}

	}
}
