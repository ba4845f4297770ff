// Stand-in for the IKVM runtime: IKVM.Internal, the decoding of IKVM's encoded annotation values.
using System.Reflection;
using java.lang;

namespace IKVM.@internal
{
	/// <summary>Decodes the values of IKVM's annotation encoding into the types of the annotation's elements.</summary>
	internal static class AnnotationCodec
	{
		private const byte AnnotationTag = (byte)'@', EnumTag = (byte)'e', ArrayTag = (byte)'[', ClassTag = (byte)'c';

		internal static object decode(object v, System.Type target)
		{
			if (v is object[] a && a.Length > 0 && a[0] is byte tag)
			{
				switch (tag)
				{
					case AnnotationTag:
						return annotation(a);
					case EnumTag:
						return Enum.valueOf(classOf((string)a[1]), (string)a[2]);
					case ClassTag:
						return classOf((string)a[1]);
					case ArrayTag:
						System.Type element = target?.IsArray == true ? target.GetElementType() : typeof(object);
						System.Array array = System.Array.CreateInstance(element, a.Length - 1);
						for (int i = 1; i < a.Length; i++)
							array.SetValue(decode(a[i], element), i - 1);
						return array;
				}
			}
			return fromNet(v, target);
		}

		/// <summary>A value given in .NET form (a Type, the __Enum of a Java enum, a primitive) in the element's form.</summary>
		internal static object fromNet(object v, System.Type target)
		{
			switch (v)
			{
				case null:
					return null;
				case System.Type t:
					return Class.of(t);
				case System.Enum e when e.GetType().DeclaringType != null && typeof(Enum).IsAssignableFrom(e.GetType().DeclaringType):
					return Enum.valueOf(Class.of(e.GetType().DeclaringType), e.ToString());
				case System.Array a when target != null && target.IsArray && !target.IsInstanceOfType(a):
					System.Array array = System.Array.CreateInstance(target.GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++)
						array.SetValue(fromNet(a.GetValue(i), target.GetElementType()), i);
					return array;
				case System.Array a when target != null && !target.IsArray && a.Length == 1:
					return fromNet(a.GetValue(0), target);
			}
			if (target != null && target.IsArray && !(v is System.Array))
			{
				// A single value where Java allows an array of one.
				System.Array one = System.Array.CreateInstance(target.GetElementType(), 1);
				one.SetValue(fromNet(v, target.GetElementType()), 0);
				return one;
			}
			if (target != null && target.IsPrimitive && v.GetType() != target && v is System.IConvertible)
				return System.Convert.ChangeType(v, target, System.Globalization.CultureInfo.InvariantCulture);
			return v;
		}

		private static object annotation(object[] definition)
		{
			System.Type annotationType = classOf((string)definition[1]).type;
			string attributeName = annotationType.GetCustomAttribute<IKVM.Attributes.AnnotationAttributeAttribute>(false)?.AttributeType;
			System.Type attributeType = attributeName != null ? Class.forName(attributeName, false, null).type : annotationType.Assembly.GetType(annotationType.FullName + "Attribute");
			if (attributeType == null)
				throw new ClassNotFoundException("no attribute class for annotation " + annotationType.FullName);
			return System.Activator.CreateInstance(attributeType, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { definition }, null);
		}

		/// <summary>The class of a field descriptor such as "Ljava/lang/annotation/RetentionPolicy, Assembly...;" or "I".</summary>
		private static Class classOf(string descriptor)
		{
			switch (descriptor)
			{
				case "I": return Integer.TYPE;
				case "J": return Long.TYPE;
				case "Z": return java.lang.Boolean.TYPE;
				case "D": return java.lang.Double.TYPE;
				case "F": return Float.TYPE;
				case "S": return Short.TYPE;
				case "B": return java.lang.Byte.TYPE;
				case "C": return Character.TYPE;
				case "V": return Void.TYPE;
			}
			if (descriptor.StartsWith("["))
				return Class.of(classOf(descriptor.Substring(1)).type.MakeArrayType());
			string name = descriptor.Substring(1, descriptor.Length - 2);
			int comma = name.IndexOf(',');
			if (comma >= 0)
				name = name.Substring(0, comma);
			return Class.forName(name.Replace('/', '.'), false, null);
		}
	}
}
