// Stand-in for the Java class library: java.lang StringBuilder and StringBuffer over System.Text.StringBuilder, and the CharSequence ghost interface.
namespace java.lang
{
	/// <summary>What StringBuilder and StringBuffer share; TSelf keeps append chains typed.</summary>
	public abstract class AbstractStringBuilder<TSelf> : Object, CharSequence.__Interface where TSelf : AbstractStringBuilder<TSelf>
	{
		internal readonly System.Text.StringBuilder sb;

		protected AbstractStringBuilder() { sb = new System.Text.StringBuilder(); }
		protected AbstractStringBuilder(string str) { sb = new System.Text.StringBuilder(str ?? throw new NullPointerException()); }

		private TSelf self => (TSelf)this;

		public TSelf append(string s) { sb.Append(s ?? "null"); return self; }
		public TSelf append(object o) { sb.Append(Stringify.of(o)); return self; }
		public TSelf append(char c) { sb.Append(c); return self; }
		public TSelf append(int i) { sb.Append(Integer.toString(i)); return self; }
		public TSelf append(long l) { sb.Append(String.valueOf(l)); return self; }
		public TSelf append(bool b) { sb.Append(b ? "true" : "false"); return self; }
		public TSelf append(double d) { sb.Append(Double.toString(d)); return self; }
		public TSelf append(float f) { sb.Append(Float.toString(f)); return self; }

		public int length() => sb.Length;
		/// <summary>
		/// An index out of range raises a .NET exception here rather than Java's
		/// IndexOutOfBoundsException.
		/// </summary>
		public char charAt(int index) => sb[index];
		public CharSequence subSequence(int start, int end) => CharSequence.Cast(sb.ToString(start, end - start));
		public override string toString() => sb.ToString();
	}

	public sealed class StringBuilder : AbstractStringBuilder<StringBuilder>
	{
		public StringBuilder() { }
		public StringBuilder(string str) : base(str) { }
	}

	/// <summary>
	/// Java's StringBuffer synchronizes its methods, but this stub adds no locking beyond what
	/// StringBuilder has.
	/// </summary>
	public sealed class StringBuffer : AbstractStringBuilder<StringBuffer>
	{
		public StringBuffer() { }
		public StringBuffer(string str) : base(str) { }
	}

	/// <summary>
	/// Java's CharSequence as an IKVM ghost interface: a struct over any object that is one (a System.String or
	/// an implementation of __Interface).
	/// </summary>
	public struct CharSequence
	{
		public object __n419d09ce27d40ccf8a2fb2a7;

		public interface __Interface
		{
			int length();
			char charAt(int index);
			CharSequence subSequence(int start, int end);
			string toString();
		}

		public static bool IsInstance(object o) => o is string || o is __Interface;

		public static CharSequence Cast(object o)
		{
			if (o != null && !IsInstance(o))
				throw new ClassCastException(Object.instancehelper_getClass(o).getName() + " cannot be cast to java.lang.CharSequence");
			CharSequence cs;
			cs.__n419d09ce27d40ccf8a2fb2a7 = o;
			return cs;
		}

		public static implicit operator CharSequence(string s) => Cast(s);

		public object ToObject() => __n419d09ce27d40ccf8a2fb2a7;

		private object target => __n419d09ce27d40ccf8a2fb2a7 ?? throw new NullPointerException();

		public int length() => target is string s ? s.Length : ((__Interface)target).length();
		public char charAt(int index) => target is string s ? s[index] : ((__Interface)target).charAt(index);
		public CharSequence subSequence(int start, int end) => target is string s ? Cast(s.Substring(start, end - start)) : ((__Interface)target).subSequence(start, end);
		public string toString() => target is string s ? s : ((__Interface)target).toString();
		public override string ToString() => __n419d09ce27d40ccf8a2fb2a7 == null ? "null" : toString();
		public override bool Equals(object o) => o is CharSequence cs ? Equals(cs.__n419d09ce27d40ccf8a2fb2a7, __n419d09ce27d40ccf8a2fb2a7) : Equals(o, __n419d09ce27d40ccf8a2fb2a7);
		public override int GetHashCode() => __n419d09ce27d40ccf8a2fb2a7?.GetHashCode() ?? 0;

		public static bool operator ==(CharSequence a, CharSequence b) => ReferenceEquals(a.__n419d09ce27d40ccf8a2fb2a7, b.__n419d09ce27d40ccf8a2fb2a7);
		public static bool operator !=(CharSequence a, CharSequence b) => !(a == b);
	}
}
