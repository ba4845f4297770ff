// Stand-in for the IKVM runtime: the bridge from Java reflection to .NET reflection (visibility, annotations, boxing, generic signatures).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IKVM.Attributes;

namespace java.lang.reflect
{
	internal static class Reflect
	{
		/// <summary>Whether Java sees the member: not hidden, not an accessor, operator or compiler-made member.</summary>
		internal static bool visible(MemberInfo m)
		{
			if (m.Name.Contains('<') || m.IsDefined(typeof(HideFromJavaAttribute), false))
				return false;
			return m switch
			{
				MethodBase mb => !mb.IsSpecialName || mb.IsConstructor,
				FieldInfo f => !f.IsSpecialName,
				_ => true,
			};
		}

		/// <summary>Java annotations are .NET attributes that implement the annotation interface.</summary>
		internal static java.lang.annotation.Annotation annotation(MemberInfo member, Class annotationClass) =>
			member.GetCustomAttributes(false).FirstOrDefault(annotationClass.type.IsInstanceOfType) as java.lang.annotation.Annotation;

		/// <summary>A primitive value as Java reflection hands it out: boxed in its java.lang wrapper.</summary>
		internal static object toJava(object v) => v switch
		{
			int i => Integer.valueOf(i),
			long l => Long.valueOf(l),
			bool b => Boolean.valueOf(b),
			double d => Double.valueOf(d),
			float f => Float.valueOf(f),
			short s => Short.valueOf(s),
			sbyte b => Byte.valueOf((byte)b),
			byte b => Byte.valueOf(b),
			char c => Character.valueOf(c),
			_ => v,
		};

		/// <summary>A value for a .NET parameter, field or return of type t: Java wrappers are unboxed for primitives.</summary>
		internal static object toNet(object v, System.Type t)
		{
			if (!t.IsPrimitive)
				return v;
			if (v == null)
				throw new IllegalArgumentException("null for a parameter of type " + Class.primitiveName(t));
			object raw = v switch
			{
				Number n when t == typeof(double) => n.doubleValue(),
				Number n when t == typeof(float) => n.floatValue(),
				Number n when t == typeof(byte) => n.byteValue(),
				Number n => n.longValue(),
				Boolean b => b.booleanValue(),
				Character c => c.charValue(),
				_ => v,
			};
			try
			{
				// ChangeType converts between numeric types in either direction. So a Long given
				// for an int parameter passes when its value fits and fails only on overflow.
				// Java's invoke allows only widening conversions and rejects such an argument
				// whatever its value.
				return raw.GetType() == t ? raw : System.Convert.ChangeType(raw, t, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch (System.Exception e) when (e is System.InvalidCastException || e is System.OverflowException)
			{
				throw new IllegalArgumentException("argument type mismatch");
			}
		}

		internal static object[] toNet(object[] args, ParameterInfo[] ps)
		{
			args ??= new object[0];
			if (args.Length != ps.Length)
				throw new IllegalArgumentException("wrong number of arguments");
			return args.Select((a, i) => toNet(a, ps[i].ParameterType)).ToArray();
		}

		/// <summary>Runs a reflective call with Java's exceptions: the callee's exception comes wrapped in InvocationTargetException.</summary>
		internal static object call(System.Func<object> invoke)
		{
			try
			{
				return toJava(invoke());
			}
			catch (TargetInvocationException e)
			{
				throw new InvocationTargetException(Throwable.map(e.InnerException));
			}
			catch (System.Exception e) when (e is TargetException || e is System.ArgumentException)
			{
				throw new IllegalArgumentException(e.Message);
			}
			catch (System.MemberAccessException e)
			{
				throw new IllegalAccessException(e.Message);
			}
		}

		internal static string signature(MemberInfo m) => m.GetCustomAttribute<SignatureAttribute>(false)?.Signature;

		/// <summary>The generic parameter and return types written in a method's Java signature, or null when it has none.</summary>
		internal static Type[] genericMethodTypes(MethodBase m)
		{
			string sig = signature(m);
			if (sig == null)
				return null;
			try
			{
				var p = new SignatureParser(sig);
				p.skipTypeParameters();
				p.expect('(');
				var types = new List<Type>();
				while (p.peek() != ')')
					types.Add(p.type());
				p.expect(')');
				types.Add(p.type());
				return types.Count == m.GetParameters().Length + 1 ? types.ToArray() : null;
			}
			catch (ClassNotFoundException)
			{
				return null;
			}
		}

		internal static Type genericFieldType(FieldInfo f)
		{
			string sig = signature(f);
			if (sig == null)
				return null;
			try
			{
				return new SignatureParser(sig).type();
			}
			catch (ClassNotFoundException)
			{
				return null;
			}
		}

		/// <summary>Reads the Java generic signature grammar (JVMS 4.7.9.1).</summary>
		private sealed class SignatureParser
		{
			private readonly string s;
			private int pos;

			internal SignatureParser(string s) { this.s = s; }

			internal char peek() => s[pos];

			internal void expect(char c)
			{
				if (s[pos++] != c)
					throw new IllegalArgumentException("Malformed signature " + s);
			}

			internal void skipTypeParameters()
			{
				if (peek() != '<')
					return;
				int depth = 0;
				do
				{
					if (s[pos] == '<') depth++;
					else if (s[pos] == '>') depth--;
					pos++;
				} while (depth > 0);
			}

			internal Type type()
			{
				char c = s[pos++];
				switch (c)
				{
					case 'B': return Byte.TYPE;
					case 'C': return Character.TYPE;
					case 'D': return Double.TYPE;
					case 'F': return Float.TYPE;
					case 'I': return Integer.TYPE;
					case 'J': return Long.TYPE;
					case 'S': return Short.TYPE;
					case 'Z': return Boolean.TYPE;
					case 'V': return Void.TYPE;
					case 'T':
						int end = s.IndexOf(';', pos);
						var variable = new TypeVariableImpl(s.Substring(pos, end - pos));
						pos = end + 1;
						return variable;
					case '[':
						Type component = type();
						return component is Class cls ? Class.of(cls.type.MakeArrayType()) : new GenericArrayTypeImpl(component);
					case 'L':
						return classType();
					default:
						throw new IllegalArgumentException("Malformed signature " + s);
				}
			}

			private Type classType()
			{
				string name = "";
				Type owner = null;
				Type result = null;
				while (true)
				{
					int start = pos;
					while (s[pos] != '<' && s[pos] != ';' && s[pos] != '.')
						pos++;
					name += s.Substring(start, pos - start).Replace('/', '.');
					Class raw = Class.forName(name, false, null);
					result = raw;
					// Only a segment with its own '<' becomes a ParameterizedTypeImpl. For
					// LOuter<Ljava/lang/String;>.Inner; the result is the plain Inner class and
					// the owner's arguments are lost. Java instead returns a ParameterizedType
					// whose owner is Outer<String>.
					if (s[pos] == '<')
					{
						pos++;
						var args = new List<Type>();
						while (s[pos] != '>')
							args.Add(typeArgument());
						pos++;
						result = new ParameterizedTypeImpl(raw, args.ToArray(), owner);
					}
					if (s[pos] == ';')
					{
						pos++;
						return result;
					}
					pos++; // '.': an inner class of the type read so far
					owner = result;
					name += "$";
				}
			}

			private Type typeArgument()
			{
				switch (s[pos])
				{
					case '*':
						pos++;
						return new WildcardTypeImpl(Class.of(typeof(object)), null);
					case '+':
						pos++;
						return new WildcardTypeImpl(type(), null);
					case '-':
						pos++;
						return new WildcardTypeImpl(Class.of(typeof(object)), type());
					default:
						return type();
				}
			}
		}

		private static string typeName(Type t) => t is Class c ? c.getName() : Stringify.of(t);

		private sealed class ParameterizedTypeImpl : Object, ParameterizedType
		{
			private readonly Class raw;
			private readonly Type[] args;
			private readonly Type owner;

			internal ParameterizedTypeImpl(Class raw, Type[] args, Type owner) { this.raw = raw; this.args = args; this.owner = owner; }

			public Type[] getActualTypeArguments() => (Type[])args.Clone();
			public Type getRawType() => raw;
			public override bool equals(object o) => o is ParameterizedTypeImpl p && p.raw == raw && Equals(p.owner, owner) && p.args.SequenceEqual(args);
			public override int hashCode() => args.Aggregate(raw.hashCode(), (h, a) => 31 * h + a.GetHashCode());
			public override string toString() => raw.getName() + "<" + string.Join(", ", args.Select(typeName)) + ">";
		}

		private sealed class TypeVariableImpl : Object, Type
		{
			private readonly string name;
			internal TypeVariableImpl(string name) { this.name = name; }
			/// <summary>
			/// Equality goes by name alone, so a T of two different generic classes compares equal.
			/// Java's type variables also compare the element that declares them.
			/// </summary>
			public override bool equals(object o) => o is TypeVariableImpl v && v.name == name;
			public override int hashCode() => name.GetHashCode();
			public override string toString() => name;
		}

		private sealed class WildcardTypeImpl : Object, Type
		{
			private readonly Type upper, lower;
			internal WildcardTypeImpl(Type upper, Type lower) { this.upper = upper; this.lower = lower; }
			public override string toString() => lower != null ? "? super " + typeName(lower) : upper is Class c && c.type == typeof(object) ? "?" : "? extends " + typeName(upper);
		}

		private sealed class GenericArrayTypeImpl : Object, Type
		{
			private readonly Type component;
			internal GenericArrayTypeImpl(Type component) { this.component = component; }
			public override string toString() => typeName(component) + "[]";
		}
	}
}
