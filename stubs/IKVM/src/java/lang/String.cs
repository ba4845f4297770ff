// Stand-in for the Java class library: java.lang.String, as static helpers over System.String.
using System.Text.RegularExpressions;

namespace java.lang
{
	/// <summary>Java strings are System.String; this class holds Java's String methods as static helpers.</summary>
	public sealed class String
	{
		private String() { }

		public static string valueOf(object o) => Stringify.of(o);
		public static string valueOf(int i) => i.ToString(System.Globalization.CultureInfo.InvariantCulture);
		public static string valueOf(long l) => l.ToString(System.Globalization.CultureInfo.InvariantCulture);
		public static string newhelper(char[] chars) => new string(chars);

		public static int instancehelper_hashCode(string s)
		{
			int h = 0;
			foreach (char c in s)
				h = 31 * h + c;
			return h;
		}

		public static bool instancehelper_equals(string s, object o) => o is string other && string.Equals(s, other, System.StringComparison.Ordinal);
		public static bool instancehelper_equalsIgnoreCase(string s, string o) => o != null && string.Equals(s, o, System.StringComparison.OrdinalIgnoreCase);
		public static int instancehelper_length(string s) => s.Length;
		public static bool instancehelper_isEmpty(string s) => s.Length == 0;
		public static string instancehelper_trim(string s) => s.Trim(TrimChars);
		public static string instancehelper_substring(string s, int begin) => s.Substring(begin);
		public static string instancehelper_substring(string s, int begin, int end) => s.Substring(begin, end - begin);
		public static int instancehelper_indexOf(string s, string str) => s.IndexOf(str, System.StringComparison.Ordinal);
		/// <summary>
		/// Java searches for a whole code point, but the cast to char here cuts values above U+FFFF
		/// down to their low 16 bits.
		/// </summary>
		public static int instancehelper_indexOf(string s, int ch) => s.IndexOf((char)ch);
		public static int instancehelper_lastIndexOf(string s, string str) => s.LastIndexOf(str, System.StringComparison.Ordinal);
		public static int instancehelper_lastIndexOf(string s, int ch) => s.LastIndexOf((char)ch);
		public static bool instancehelper_contains(string s, CharSequence cs) => s.Contains(cs.toString(), System.StringComparison.Ordinal);
		public static bool instancehelper_contains(string s, string str) => s.Contains(str, System.StringComparison.Ordinal);
		public static bool instancehelper_startsWith(string s, string prefix) => s.StartsWith(prefix, System.StringComparison.Ordinal);
		public static string instancehelper_concat(string s, string str) => s + str;
		public static string instancehelper_toLowerCase(string s) => s.ToLowerInvariant();
		public static char[] instancehelper_toCharArray(string s) => s.ToCharArray();
		public static byte[] instancehelper_getBytes(string s) => System.Text.Encoding.UTF8.GetBytes(s);
		public static byte[] instancehelper_getBytes(string s, java.nio.charset.Charset charset) => System.Text.Encoding.GetEncoding(charset.name()).GetBytes(s);
		/// <summary>
		/// The pattern goes to the .NET regex engine unchanged, so Java-only syntax such as
		/// possessive quantifiers (a*+) fails here.
		/// </summary>
		public static bool instancehelper_matches(string s, string regex) => Regex.IsMatch(s, "^(?:" + regex + ")$");
		// Java's trim() removes every character up to U+0020.
		private static readonly char[] TrimChars = CreateTrimChars();
		private static char[] CreateTrimChars()
		{
			var chars = new char[0x21];
			for (int i = 0; i < chars.Length; i++)
				chars[i] = (char)i;
			return chars;
		}
	}
}
