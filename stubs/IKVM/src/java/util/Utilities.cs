// Stand-in for the Java class library: java.util.Objects, Arrays, Collections and Properties.
using System.Text;

namespace java.util
{
	public sealed class Objects
	{
		private Objects() { }

		public static bool equals(object a, object b) => ReferenceEquals(a, b) || (a != null && java.lang.Object.instancehelper_equals(a, b));
		public static int hashCode(object o) => o == null ? 0 : java.lang.Object.instancehelper_hashCode(o);
		public static int hash(params object[] values) => Arrays.hashCode(values);

		public static object requireNonNull(object obj) => obj ?? throw new java.lang.NullPointerException();
		public static object requireNonNull(object obj, string message) => obj ?? throw new java.lang.NullPointerException(message);
	}

	public sealed class Arrays
	{
		private Arrays() { }

		public static bool equals(byte[] a, byte[] b) => ReferenceEquals(a, b) || (a != null && b != null && System.Linq.Enumerable.SequenceEqual(a, b));

		public static int hashCode(byte[] a)
		{
			if (a == null)
				return 0;
			int h = 1;
			foreach (byte b in a)
				h = 31 * h + (sbyte)b;
			return h;
		}

		public static int hashCode(object[] a)
		{
			if (a == null)
				return 0;
			int h = 1;
			foreach (object o in a)
				h = 31 * h + Objects.hashCode(o);
			return h;
		}

		public static string toString(object[] a)
		{
			if (a == null)
				return "null";
			var sb = new StringBuilder("[");
			for (int i = 0; i < a.Length; i++)
				sb.Append(i == 0 ? "" : ", ").Append(java.lang.Object.instancehelper_toString(a[i] ?? "null"));
			return sb.Append(']').ToString();
		}
	}

	public sealed class Collections
	{
		private Collections() { }

		private static readonly List empty = new Empty();
		private static readonly Map emptyMapInstance = new EmptyMap();

		public static List emptyList() => empty;
		public static Map emptyMap() => emptyMapInstance;

		private sealed class Empty : AbstractList
		{
			public override bool add(object o) => throw new java.lang.UnsupportedOperationException();
			public override void add(int index, object element) => throw new java.lang.UnsupportedOperationException();
			public override bool addAll(Collection c) => throw new java.lang.UnsupportedOperationException();
		}

		private sealed class EmptyMap : AbstractMap
		{
			public override object put(object key, object value) => throw new java.lang.UnsupportedOperationException();
		}
	}

	/// <summary>Key=value settings read from the Java .properties format (ISO-8859-1, # and ! comments,
	/// '=', ':' or blanks between key and value, backslash escapes and line continuations).</summary>
	public class Properties : HashMap
	{
		/// <summary>
		/// Has no defaults to fall back on; Java's getProperty also searches the defaults given to
		/// the Properties constructor.
		/// </summary>
		public virtual string getProperty(string key) => get(key) as string;

		public virtual void load(java.io.InputStream inStream)
		{
			var text = new StringBuilder();
			for (int b; (b = inStream.read()) >= 0;)
				text.Append((char)b);
			string[] lines = text.ToString().Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].TrimStart(' ', '\t', '\f');
				if (line.Length == 0 || line[0] == '#' || line[0] == '!')
					continue;
				while (endsWithContinuation(line) && i + 1 < lines.Length)
					line = line.Substring(0, line.Length - 1) + lines[++i].TrimStart(' ', '\t', '\f');
				if (endsWithContinuation(line))
					line = line.Substring(0, line.Length - 1);
				int sep = 0;
				while (sep < line.Length && "=: \t\f".IndexOf(line[sep]) < 0)
					sep += line[sep] == '\\' ? 2 : 1;
				sep = System.Math.Min(sep, line.Length);
				string key = line.Substring(0, sep);
				int start = sep;
				while (start < line.Length && " \t\f".IndexOf(line[start]) >= 0)
					start++;
				if (start < line.Length && (line[start] == '=' || line[start] == ':'))
					start++;
				while (start < line.Length && " \t\f".IndexOf(line[start]) >= 0)
					start++;
				put(unescape(key), unescape(line.Substring(start)));
			}
		}

		private static bool endsWithContinuation(string line)
		{
			int n = 0;
			for (int i = line.Length - 1; i >= 0 && line[i] == '\\'; i--)
				n++;
			return n % 2 == 1;
		}

		private static string unescape(string s)
		{
			var sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c != '\\' || i + 1 >= s.Length)
				{
					sb.Append(c);
					continue;
				}
				c = s[++i];
				if (c == 'u' && i + 4 < s.Length)
				{
					sb.Append((char)System.Convert.ToInt32(s.Substring(i + 1, 4), 16));
					i += 4;
				}
				else
					sb.Append(c switch { 't' => '\t', 'n' => '\n', 'r' => '\r', 'f' => '\f', _ => c });
			}
			return sb.ToString();
		}
	}
}
