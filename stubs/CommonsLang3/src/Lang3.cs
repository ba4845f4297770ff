// Stand-in for Apache Commons Lang 3 (org.apache.commons.lang3): Validate and StringUtils.
using System.Text;

namespace org.apache.commons.lang3
{
	public static class Validate
	{
		public static object notNull(object @object, string message, params object[] values)
		{
			if (@object == null)
				throw new java.lang.NullPointerException(Format(message, values));
			return @object;
		}

		public static string notEmpty(string chars, string message, params object[] values)
		{
			if (chars == null)
				throw new java.lang.NullPointerException(Format(message, values));
			if (chars.Length == 0)
				throw new java.lang.IllegalArgumentException(Format(message, values));
			return chars;
		}

		public static java.lang.CharSequence notEmpty(java.lang.CharSequence chars, string message, params object[] values)
		{
			object o = chars.ToObject();
			if (o == null)
				throw new java.lang.NullPointerException(Format(message, values));
			if (StringUtils.isEmpty(chars))
				throw new java.lang.IllegalArgumentException(Format(message, values));
			return chars;
		}

		public static void isTrue(bool expression, string message, params object[] values)
		{
			if (!expression)
				throw new java.lang.IllegalArgumentException(Format(message, values));
		}

		/// <summary>String.format for the %s and %d placeholders that validation messages use.</summary>
		private static string Format(string message, object[] values)
		{
			if (message == null || values == null || values.Length == 0)
				return message;
			var sb = new StringBuilder();
			int next = 0;
			for (int i = 0; i < message.Length; i++)
			{
				if (message[i] == '%' && i + 1 < message.Length && (message[i + 1] == 's' || message[i + 1] == 'd') && next < values.Length)
				{
					sb.Append(values[next++]);
					i++;
				}
				else
					sb.Append(message[i]);
			}
			return sb.ToString();
		}
	}

	public static class StringUtils
	{
		public static bool isEmpty(string cs) => string.IsNullOrEmpty(cs);

		public static bool isEmpty(java.lang.CharSequence cs)
		{
			object o = cs.ToObject();
			return o == null || (o is string s ? s.Length == 0 : cs.length() == 0);
		}

		public static bool isNotEmpty(string cs) => !string.IsNullOrEmpty(cs);

		/// <summary>
		/// This uses .NET's char.IsWhiteSpace, so a string of only no-break spaces (U+00A0) counts
		/// as blank here. Lang3 uses Java's Character.isWhitespace, which does not count that
		/// character as whitespace.
		/// </summary>
		public static bool isNotBlank(string cs) => !string.IsNullOrWhiteSpace(cs);

		/// <summary>Java's String.trim: removes leading and trailing characters up to U+0020.</summary>
		public static string trimToEmpty(string str) => str == null ? "" : str.Trim(ControlAndSpace);

		private static readonly char[] ControlAndSpace = BuildControlAndSpace();

		private static char[] BuildControlAndSpace()
		{
			var chars = new char[0x21];
			for (int i = 0; i <= 0x20; i++)
				chars[i] = (char)i;
			return chars;
		}
	}
}

namespace org.apache.commons.lang3.builder
{
	public interface EqualsExclude : java.lang.annotation.Annotation
	{
	}

	public interface HashCodeExclude : java.lang.annotation.Annotation
	{
	}

	public interface ToStringExclude : java.lang.annotation.Annotation
	{
	}
}

namespace org.apache.commons.lang3.concurrent
{
	/// <summary>The checked exception of the concurrent utilities (the library names the package).</summary>
	public class ConcurrentException : java.lang.Exception
	{
		public ConcurrentException(string msg, System.Exception cause) : base(msg, cause)
		{
		}
	}
}
