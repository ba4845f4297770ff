// Stand-in for the IKVM runtime: ikvm.internal (the base of the attributes that stand for Java annotations, CallerID, Serialization).
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using java.lang;

namespace ikvm.@internal
{
	/// <summary>
	/// A Java annotation as a .NET attribute: it implements the annotation interface, holds the element values
	/// (set from the encoded definition IKVM writes, or by the .NET constructors) and falls back to the
	/// defaults declared on the interface's methods.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.All)]
	public abstract class AnnotationAttributeBase : System.Attribute, java.lang.annotation.Annotation, java.io.Serializable.__Interface
	{
		private readonly Class annotationClass;
		private readonly Dictionary<string, object> values = new Dictionary<string, object>();

		protected AnnotationAttributeBase(Class annotationType) { annotationClass = annotationType; }

		/// <summary>Reads the encoded form: { (byte)'@', "Ltype;", name1, value1, name2, value2, ... }.</summary>
		protected void setDefinition(object[] array)
		{
			for (int i = 2; i + 1 < array.Length; i += 2)
			{
				string name = (string)array[i];
				values[name] = IKVM.@internal.AnnotationCodec.decode(array[i + 1], elementType(name));
			}
		}

		protected void setValue(string name, object value) => values[name] = IKVM.@internal.AnnotationCodec.fromNet(value, elementType(name));

		protected object getValue(string name)
		{
			object value;
			lock (values)
			{
				if (!values.TryGetValue(name, out value))
				{
					MethodInfo m = element(name);
					object encoded = m?.GetCustomAttribute<IKVM.Attributes.AnnotationDefaultAttribute>(false)?.Value;
					if (encoded == null)
						throw new java.lang.annotation.IncompleteAnnotationException(annotationClass, name);
					value = IKVM.@internal.AnnotationCodec.decode(encoded, m.ReturnType);
					values[name] = value;
				}
			}
			// Arrays are handed out as copies, as Java does.
			return value is System.Array a ? a.Clone() : value;
		}

		protected int getIntValue(string name) => System.Convert.ToInt32(unwrap(getValue(name)));
		protected long getLongValue(string name) => System.Convert.ToInt64(unwrap(getValue(name)));
		protected bool getBooleanValue(string name) => System.Convert.ToBoolean(unwrap(getValue(name)));

		private static object unwrap(object v) => v switch
		{
			Number n => n.longValue(),
			java.lang.Boolean b => b.booleanValue(),
			_ => v,
		};

		private MethodInfo element(string name) => annotationClass.type.GetMethod(name, System.Type.EmptyTypes);
		private System.Type elementType(string name) => element(name)?.ReturnType;

		public Class annotationType() => annotationClass;

		/// <summary>Java's rule: the same annotation type and equal values for every element.</summary>
		public bool equals(object o)
		{
			if (ReferenceEquals(this, o))
				return true;
			if (!(o is AnnotationAttributeBase other) || other.annotationClass != annotationClass)
				return false;
			return elementNames().All(n => valueEquals(getValue(n), other.getValue(n)));
		}

		public int hashCode() => elementNames().Sum(n => 127 * String.instancehelper_hashCode(n) ^ valueHash(getValue(n)));

		public string toString() => "@" + annotationClass.getName() + "(" + string.Join(", ", elementNames().Select(n => n + "=" + valueText(getValue(n)))) + ")";

		public override bool Equals(object obj) => equals(obj);
		public override int GetHashCode() => hashCode();
		public override string ToString() => toString();

		private IEnumerable<string> elementNames() => annotationClass.type.GetMethods().Where(m => m.GetParameters().Length == 0).Select(m => m.Name).OrderBy(n => n, System.StringComparer.Ordinal);

		private static bool valueEquals(object a, object b) =>
			a is System.Array x && b is System.Array y ? x.Length == y.Length && x.Cast<object>().Zip(y.Cast<object>(), valueEquals).All(e => e) : Equals(a, b);

		private static int valueHash(object v) =>
			v is System.Array a ? a.Cast<object>().Aggregate(1, (h, e) => 31 * h + valueHash(e)) : v == null ? 0 : v is string s ? String.instancehelper_hashCode(s) : v.GetHashCode();

		private static string valueText(object v) =>
			v is System.Array a ? "[" + string.Join(", ", a.Cast<object>().Select(valueText)) + "]" : Object.instancehelper_toString(v);
	}

	/// <summary>Marks the caller of a caller-sensitive Java method; each converted class makes its own.</summary>
	public abstract class CallerID
	{
		protected CallerID() { }
	}

	/// <summary>.NET serialization of a converted Java class: its instance fields, class by class.</summary>
	public static class Serialization
	{
		private static readonly ConcurrentDictionary<System.Type, FieldInfo[]> fields = new ConcurrentDictionary<System.Type, FieldInfo[]>();

#pragma warning disable SYSLIB0050 // Java's transient fields are the .NET NotSerialized ones.
		private static FieldInfo[] serializedFields(System.Type type) => fields.GetOrAdd(type, t =>
		{
			var list = new List<FieldInfo>();
			for (System.Type c = t; c != null && c != typeof(object) && c != typeof(java.lang.Object) && c != typeof(System.Exception); c = c.BaseType)
				list.AddRange(c.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => (f.Attributes & FieldAttributes.NotSerialized) == 0));
			return list.ToArray();
		});
#pragma warning restore SYSLIB0050

		public static void writeObject(object obj, SerializationInfo info)
		{
			foreach (FieldInfo f in serializedFields(obj.GetType()))
				info.AddValue(f.DeclaringType.FullName + "." + f.Name, f.GetValue(obj), f.FieldType);
		}

		public static void readObject(object obj, SerializationInfo info)
		{
			foreach (FieldInfo f in serializedFields(obj.GetType()))
				f.SetValue(obj, info.GetValue(f.DeclaringType.FullName + "." + f.Name, f.FieldType));
		}
	}
}
