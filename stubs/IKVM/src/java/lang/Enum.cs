// Stand-in for the Java class library: java.lang.Enum, the base of the converted Java enum classes.
namespace java.lang
{
	[System.Serializable]
	public abstract class Enum : Object, Comparable, java.io.Serializable.__Interface
	{
		private readonly string _name;
		private readonly int _ordinal;

		protected Enum(string name, int ordinal)
		{
			_name = name;
			_ordinal = ordinal;
		}

		public string name() => _name;
		public int ordinal() => _ordinal;
		public override string toString() => _name;
		public sealed override bool equals(object other) => ReferenceEquals(this, other);
		public sealed override int hashCode() => base.hashCode();

		/// <summary>The enum class of the constant (for a constant with its own body, its enclosing enum class).</summary>
		public Class getDeclaringClass()
		{
			System.Type t = GetType();
			return Class.of(t.BaseType == typeof(Enum) ? t : t.BaseType);
		}

		public int compareTo(object o)
		{
			var other = (Enum)o;
			if (other.getDeclaringClass() != getDeclaringClass())
				throw new ClassCastException();
			return _ordinal - other._ordinal;
		}

		public static Enum valueOf(Class enumType, string name)
		{
			if (name == null)
				throw new NullPointerException("Name is null");
			object[] constants = enumType.getEnumConstants() ?? throw new IllegalArgumentException(enumType.getName() + " is not an enum type");
			foreach (Enum e in constants)
				if (e._name == name)
					return e;
			throw new IllegalArgumentException("No enum constant " + enumType.getCanonicalName() + "." + name);
		}
	}
}
