// Stand-in for the Java class library: java.util.Formatter (printf-style %s, %d, %x, %X, %% and %n with
// the '-' and '0' flags, width and precision) and java.util.Base64's encoder.
using System.Text;

namespace java.util
{
	public sealed class Formatter : java.lang.Object
	{
		private readonly StringBuilder text = new StringBuilder();
		private bool closed;

		public Formatter() { }

		public Formatter format(string format, params object[] args)
		{
			ensureOpen();
			int next = 0;
			for (int i = 0; i < format.Length; i++)
			{
				char c = format[i];
				if (c != '%')
				{
					text.Append(c);
					continue;
				}
				int start = i++;
				int argIndex = -1;
				int digits = i;
				while (i < format.Length && char.IsDigit(format[i]))
					i++;
				if (i < format.Length && format[i] == '$' && i > digits)
				{
					argIndex = int.Parse(format.Substring(digits, i - digits)) - 1;
					i++;
				}
				else
					i = digits;
				// Java throws when '-' or '0' comes without a width, or when both are given; this
				// stub accepts these and, without a width, pads nothing.
				bool left = false, zero = false;
				for (; i < format.Length && (format[i] == '-' || format[i] == '0'); i++)
				{
					left |= format[i] == '-';
					zero |= format[i] == '0';
				}
				int width = readNumber(format, ref i);
				int precision = -1;
				if (i < format.Length && format[i] == '.')
				{
					i++;
					precision = readNumber(format, ref i);
				}
				if (i >= format.Length)
					throw new java.lang.IllegalArgumentException("Unknown format conversion: " + format.Substring(start));
				char conversion = format[i];
				string value;
				switch (conversion)
				{
					case '%':
						value = "%";
						break;
					case 'n':
						text.Append(System.Environment.NewLine);
						continue;
					default:
						// A missing argument throws .NET's IndexOutOfRangeException here, where
						// Java throws MissingFormatArgumentException.
						object arg = argIndex >= 0 ? args[argIndex] : args[next++];
						value = convert(conversion, arg);
						if (precision >= 0 && (conversion == 's' || conversion == 'S') && value.Length > precision)
							value = value.Substring(0, precision);
						break;
				}
				if (value.Length < width)
				{
					if (left)
						value = value.PadRight(width);
					else if (zero && value.StartsWith('-'))
						value = "-" + value.Substring(1).PadLeft(width - 1, '0');
					else
						value = value.PadLeft(width, zero ? '0' : ' ');
				}
				text.Append(value);
			}
			return this;
		}

		private static int readNumber(string s, ref int i)
		{
			int n = 0;
			for (; i < s.Length && char.IsDigit(s[i]); i++)
				n = n * 10 + (s[i] - '0');
			return n;
		}

		/// <summary>As in Java, a negative number prints in hexadecimal as the two's complement of its own width.</summary>
		private static string convert(char conversion, object arg)
		{
			switch (conversion)
			{
				case 's':
				case 'S':
					string s = java.lang.Object.instancehelper_toString(arg ?? "null");
					return conversion == 'S' ? s.ToUpperInvariant() : s;
				case 'd':
					return arg == null ? "null" : integral(arg, out _).ToString(System.Globalization.CultureInfo.InvariantCulture);
				case 'x':
				case 'X':
					if (arg == null)
						return "null";
					long v = integral(arg, out int bits);
					string hex = (bits == 64 ? (ulong)v : (ulong)v & ((1UL << bits) - 1)).ToString("x");
					return conversion == 'X' ? hex.ToUpperInvariant() : hex;
				default:
					// Java throws UnknownFormatConversionException, a subclass of
					// IllegalArgumentException; a catch for that subclass does not see this one.
					throw new java.lang.IllegalArgumentException("Conversion = '" + conversion + "'");
			}
		}

		private static long integral(object arg, out int bits)
		{
			switch (arg)
			{
				case java.lang.Byte b: bits = 8; return b.longValue();
				case java.lang.Short s: bits = 16; return s.longValue();
				case java.lang.Integer n: bits = 32; return n.longValue();
				case java.lang.Long l: bits = 64; return l.longValue();
				case sbyte b: bits = 8; return b;
				case byte b: bits = 8; return (sbyte)b;
				case short s: bits = 16; return s;
				case int n: bits = 32; return n;
				case long l: bits = 64; return l;
				// Java throws IllegalFormatConversionException here; this stub throws a plain
				// IllegalArgumentException whose text begins with "d" even for %x.
				default: throw new java.lang.IllegalArgumentException("d != " + arg.GetType().FullName);
			}
		}

		private void ensureOpen()
		{
			// Java throws FormatterClosedException, a subclass of IllegalStateException, so code
			// that catches only that subclass misses this one.
			if (closed)
				throw new java.lang.IllegalStateException("Formatter is closed");
		}

		public override string toString()
		{
			ensureOpen();
			return text.ToString();
		}

		public void close() => closed = true;
	}

	public sealed class Base64
	{
		private Base64() { }

		private static readonly Encoder encoder = new Encoder();

		public static Encoder getEncoder() => encoder;

		public sealed class Encoder : java.lang.Object
		{
			internal Encoder() { }

			public string encodeToString(byte[] src) => System.Convert.ToBase64String(src);
		}
	}
}
