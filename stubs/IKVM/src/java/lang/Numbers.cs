// Stand-in for the Java class library: the boxed primitives of java.lang (Number, Integer, Long, Double, Float, Short, Byte, Boolean, Character, Void).
using System.Globalization;

namespace java.lang
{
	public interface Comparable
	{
		int compareTo(object o);
	}

	[System.Serializable]
	public abstract class Number : Object, java.io.Serializable.__Interface
	{
		public abstract int intValue();
		public abstract long longValue();
		public abstract float floatValue();
		public abstract double doubleValue();
		public virtual byte byteValue() => (byte)intValue();
	}

	[System.Serializable]
	public sealed class Integer : Number, Comparable
	{
		public static readonly Class TYPE = Class.of(typeof(int));
		private static readonly Integer[] cache = createCache();
		private readonly int value;

		public Integer(int value) { this.value = value; }

		private static Integer[] createCache()
		{
			var c = new Integer[256];
			for (int i = 0; i < c.Length; i++)
				c[i] = new Integer(i - 128);
			return c;
		}

		public static Integer valueOf(int i) => i >= -128 && i <= 127 ? cache[i + 128] : new Integer(i);
		public static Integer valueOf(string s) => valueOf(parseInt(s));

		public static int parseInt(string s)
		{
			if (s != null && s.Length > 0 && !char.IsWhiteSpace(s[0]) && int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int v))
				return v;
			throw new NumberFormatException(s == null ? "null" : "For input string: \"" + s + "\"");
		}

		/// <summary>The integer value of the Java system property, here an AppContext setting or environment variable.</summary>
		public static Integer getInteger(string name, int defaultValue)
		{
			string text = name == null || name.Length == 0 ? null : AppContextProperty.get(name);
			// Java's getInteger reads the property with Integer.decode, so hex and octal forms are
			// accepted and a value with surrounding spaces gives the default. This stub trims the
			// text and then accepts only decimal with an optional sign.
			if (text != null && int.TryParse(text.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int v))
				return valueOf(v);
			return valueOf(defaultValue);
		}

		public static string toString(int i) => i.ToString(CultureInfo.InvariantCulture);
		public static string toHexString(int i) => ((uint)i).ToString("x", CultureInfo.InvariantCulture);
		public static int hashCode(int i) => i;

		public override int intValue() => value;
		public override long longValue() => value;
		public override float floatValue() => value;
		public override double doubleValue() => value;
		public int compareTo(object o) => value.CompareTo(((Integer)o).value);
		public override bool equals(object o) => o is Integer i && i.value == value;
		public override int hashCode() => value;
		public override string toString() => toString(value);
	}

	[System.Serializable]
	public sealed class Long : Number, Comparable
	{
		public static readonly Class TYPE = Class.of(typeof(long));
		private readonly long value;

		public Long(long value) { this.value = value; }

		/// <summary>
		/// Java's Long.valueOf caches -128 to 127, but here each call makes a new object, so
		/// identity checks between equal small values differ.
		/// </summary>
		public static Long valueOf(long l) => new Long(l);

		public static long parseLong(string s)
		{
			if (s != null && s.Length > 0 && !char.IsWhiteSpace(s[0]) && long.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long v))
				return v;
			throw new NumberFormatException(s == null ? "null" : "For input string: \"" + s + "\"");
		}

		public static int hashCode(long l) => (int)(l ^ (long)((ulong)l >> 32));

		public override int intValue() => (int)value;
		public override long longValue() => value;
		public override float floatValue() => value;
		public override double doubleValue() => value;
		public int compareTo(object o) => value.CompareTo(((Long)o).value);
		public override bool equals(object o) => o is Long l && l.value == value;
		public override int hashCode() => hashCode(value);
		public override string toString() => value.ToString(CultureInfo.InvariantCulture);
	}

	[System.Serializable]
	public sealed class Double : Number, Comparable
	{
		public static readonly Class TYPE = Class.of(typeof(double));
		private readonly double value;

		public Double(double value) { this.value = value; }

		public static Double valueOf(double d) => new Double(d);

		public static double parseDouble(string s)
		{
			if (s == null)
				throw new NullPointerException();
			string t = s.Trim();
			if (t.EndsWith("d") || t.EndsWith("D") || t.EndsWith("f") || t.EndsWith("F"))
				t = t.Substring(0, t.Length - 1);
			if (t == "NaN") return double.NaN;
			if (t == "Infinity" || t == "+Infinity") return double.PositiveInfinity;
			if (t == "-Infinity") return double.NegativeInfinity;
			// Java also accepts hexadecimal forms such as 0x1p3, which throw NumberFormatException
			// here.
			if (t.Length > 0 && double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out double v))
				return v;
			throw new NumberFormatException("For input string: \"" + s + "\"");
		}

		/// <summary>Java's form: "1.0", "0.5", "1.0E10".</summary>
		public static string toString(double d)
		{
			if (double.IsNaN(d)) return "NaN";
			if (double.IsInfinity(d)) return d > 0 ? "Infinity" : "-Infinity";
			if (d == 0) return 1 / d < 0 ? "-0.0" : "0.0";
			double abs = System.Math.Abs(d);
			if (abs >= 1e-3 && abs < 1e7)
			{
				string s = d.ToString("R", CultureInfo.InvariantCulture);
				return s.Contains('.') ? s : s + ".0";
			}
			string e = d.ToString("0.0################E0", CultureInfo.InvariantCulture);
			return e;
		}

		public static int hashCode(double d)
		{
			long bits = double.IsNaN(d) ? 0x7ff8000000000000L : System.BitConverter.DoubleToInt64Bits(d);
			return (int)(bits ^ (long)((ulong)bits >> 32));
		}

		public override int intValue() => (int)value;
		public override long longValue() => (long)value;
		public override float floatValue() => (float)value;
		public override double doubleValue() => value;
		/// <summary>
		/// This uses .NET ordering, where NaN sorts below every value and -0.0 equals 0.0. Java
		/// puts NaN above positive infinity and -0.0 below 0.0.
		/// </summary>
		public int compareTo(object o) => value.CompareTo(((Double)o).value);
		/// <summary>
		/// Java compares canonical NaN bits, so every NaN equals every other NaN. Here NaNs with
		/// different payloads are unequal.
		/// </summary>
		public override bool equals(object o) => o is Double d && System.BitConverter.DoubleToInt64Bits(d.value) == System.BitConverter.DoubleToInt64Bits(value);
		public override int hashCode() => hashCode(value);
		public override string toString() => toString(value);
	}

	[System.Serializable]
	public sealed class Float : Number, Comparable
	{
		public static readonly Class TYPE = Class.of(typeof(float));
		private readonly float value;

		public Float(float value) { this.value = value; }

		public static Float valueOf(float f) => new Float(f);
		public static string toString(float f) => Double.toString(double.Parse(f.ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture));

		public override int intValue() => (int)value;
		public override long longValue() => (long)value;
		public override float floatValue() => value;
		public override double doubleValue() => value;
		/// <summary>
		/// As with Double, .NET ordering places NaN lowest and treats -0.0 as equal to 0.0, unlike
		/// Java.
		/// </summary>
		public int compareTo(object o) => value.CompareTo(((Float)o).value);
		/// <summary>
		/// Java canonicalizes NaN bits in both equals and hashCode, but here both use the raw bits,
		/// so NaNs with different payloads differ.
		/// </summary>
		public override bool equals(object o) => o is Float f && System.BitConverter.SingleToInt32Bits(f.value) == System.BitConverter.SingleToInt32Bits(value);
		public override int hashCode() => System.BitConverter.SingleToInt32Bits(value);
		public override string toString() => toString(value);
	}

	[System.Serializable]
	public sealed class Short : Number, Comparable
	{
		public static readonly Class TYPE = Class.of(typeof(short));
		private readonly short value;

		public Short(short value) { this.value = value; }

		public static Short valueOf(short s) => new Short(s);

		public override int intValue() => value;
		public override long longValue() => value;
		public override float floatValue() => value;
		public override double doubleValue() => value;
		public int compareTo(object o) => value - ((Short)o).value;
		public override bool equals(object o) => o is Short s && s.value == value;
		public override int hashCode() => value;
		public override string toString() => value.ToString(CultureInfo.InvariantCulture);
	}

	/// <summary>Java's byte; as in IKVM its .NET type is System.Byte, read as signed.</summary>
	[System.Serializable]
	public sealed class Byte : Number, Comparable
	{
		public static readonly Class TYPE = Class.of(typeof(byte));
		private readonly byte value;

		public Byte(byte value) { this.value = value; }

		public static Byte valueOf(byte b) => new Byte(b);

		public override int intValue() => (sbyte)value;
		public override long longValue() => (sbyte)value;
		public override float floatValue() => (sbyte)value;
		public override double doubleValue() => (sbyte)value;
		public override byte byteValue() => value;
		public int compareTo(object o) => (sbyte)value - (sbyte)((Byte)o).value;
		public override bool equals(object o) => o is Byte b && b.value == value;
		public override int hashCode() => (sbyte)value;
		public override string toString() => ((sbyte)value).ToString(CultureInfo.InvariantCulture);
	}

	[System.Serializable]
	public sealed class Boolean : Object, java.io.Serializable.__Interface, Comparable
	{
		public static readonly Class TYPE = Class.of(typeof(bool));
		public static readonly Boolean TRUE = new Boolean(true);
		public static readonly Boolean FALSE = new Boolean(false);
		private readonly bool value;

		public Boolean(bool value) { this.value = value; }

		public static Boolean valueOf(bool b) => b ? TRUE : FALSE;
		public static bool parseBoolean(string s) => s != null && s.Equals("true", System.StringComparison.OrdinalIgnoreCase);
		public static int hashCode(bool b) => b ? 1231 : 1237;

		public bool booleanValue() => value;
		public int compareTo(object o) => value == ((Boolean)o).value ? 0 : value ? 1 : -1;
		public override bool equals(object o) => o is Boolean b && b.value == value;
		public override int hashCode() => hashCode(value);
		public override string toString() => value ? "true" : "false";
	}

	[System.Serializable]
	public sealed class Character : Object, java.io.Serializable.__Interface, Comparable
	{
		public static readonly Class TYPE = Class.of(typeof(char));
		private readonly char value;

		public Character(char value) { this.value = value; }

		public static Character valueOf(char c) => new Character(c);

		public char charValue() => value;
		public int compareTo(object o) => value - ((Character)o).value;
		public override bool equals(object o) => o is Character c && c.value == value;
		public override int hashCode() => value;
		public override string toString() => value.ToString();
	}

	public sealed class Void : Object
	{
		public static readonly Class TYPE = Class.of(typeof(void));
		private Void() { }
	}

	/// <summary>Java system properties: here the AppContext settings (runtimeconfig) or, failing that, environment variables.</summary>
	internal static class AppContextProperty
	{
		internal static string get(string name) => System.AppContext.GetData(name)?.ToString() ?? System.Environment.GetEnvironmentVariable(name);
	}
}
