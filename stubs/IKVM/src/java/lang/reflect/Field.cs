// Stand-in for the Java class library: java.lang.reflect.Field over System.Reflection.FieldInfo.
using System.Reflection;

namespace java.lang.reflect
{
	public sealed class Field : Object
	{
		internal readonly FieldInfo field;

		internal Field(FieldInfo field) { this.field = field; }

		public string getName() => field.Name;
		public Class getType() => Class.of(field.FieldType);
		public Type getGenericType() => Reflect.genericFieldType(field) ?? getType();
		public Class getDeclaringClass() => Class.of(field.DeclaringType);
		/// <summary>
		/// The flag is ignored in this stub. In Java it decides whether get and set skip access
		/// checks.
		/// </summary>
		public void setAccessible(bool flag) { }

		public object get(object obj) => Reflect.call(() => field.GetValue(field.IsStatic ? null : obj ?? throw new NullPointerException()));
		public object get(object obj, ikvm.@internal.CallerID callerId) => get(obj);

		public void set(object obj, object value)
		{
			object v = Reflect.toNet(value, field.FieldType);
			Reflect.call(() => { field.SetValue(field.IsStatic ? null : obj ?? throw new NullPointerException(), v); return null; });
		}

		public void set(object obj, object value, ikvm.@internal.CallerID callerId) => set(obj, value);

		public java.lang.annotation.Annotation getAnnotation(Class annotationClass) => Reflect.annotation(field, annotationClass);
		public bool isAnnotationPresent(Class annotationClass) => getAnnotation(annotationClass) != null;

		public override bool equals(object o) => o is Field f && f.field == field;
		public override int hashCode() => field.GetHashCode();
		/// <summary>
		/// No modifiers are written, unlike Java's toString.
		/// </summary>
		public override string toString() => getType().getName() + " " + getDeclaringClass().getName() + "." + getName();
	}
}
