// Stand-in for the Java class library: java.lang.Class over System.Type, with the reflection that the program uses.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using java.lang.reflect;

namespace java.lang
{
	public sealed class Class : Object, java.lang.reflect.Type, java.io.Serializable.__Interface
	{
		private static readonly ConcurrentDictionary<System.Type, Class> classes = new ConcurrentDictionary<System.Type, Class>();
		private static readonly ConcurrentDictionary<string, System.Type> byName = new ConcurrentDictionary<string, System.Type>();
		internal const BindingFlags AllMembers = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;

		/// <summary>The .NET type; java.lang.Object stands for System.Object and java.lang.String for System.String.</summary>
		internal readonly System.Type type;

		private Class(System.Type type) { this.type = type; }

		/// <summary>The one Class of a .NET type, so that Class objects compare by reference as in Java.</summary>
		public static Class of(System.Type type)
		{
			if (type == null)
				return null;
			if (type == typeof(Object))
				type = typeof(object);
			else if (type == typeof(String))
				type = typeof(string);
			return classes.GetOrAdd(type, t => new Class(t));
		}

		public static implicit operator Class(System.Type type) => of(type);

		public static Class forName(string className) => forName(className, true, null);
		public static Class forName(string className, ikvm.@internal.CallerID callerId) => forName(className, true, null);

		/// <summary>
		/// The loader argument is ignored: every loaded assembly is searched, and the first match
		/// wins. Array names such as "[I", which Java accepts, find no type and throw
		/// ClassNotFoundException.
		/// </summary>
		public static Class forName(string className, bool initialize, ClassLoader loader)
		{
			if (className == null || !byName.TryGetValue(className, out System.Type t) && (t = findType(className)) == null)
				throw new ClassNotFoundException(className);
			byName[className] = t;
			if (initialize)
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			return of(t);
		}

		private static System.Type findType(string name)
		{
			if (name == "java.lang.Object") return typeof(object);
			if (name == "java.lang.String") return typeof(string);
			string netName = (name.StartsWith("cli.") ? name.Substring(4) : name).Replace('$', '+');
			foreach (Assembly asm in System.AppDomain.CurrentDomain.GetAssemblies())
			{
				System.Type t = asm.GetType(name, false) ?? asm.GetType(netName, false);
				if (t != null)
					return t;
			}
			return System.Type.GetType(netName, false);
		}

		public string getName()
		{
			if (type == typeof(object)) return "java.lang.Object";
			if (type == typeof(string)) return "java.lang.String";
			if (type.IsPrimitive || type == typeof(void)) return primitiveName(type);
			if (type.IsArray) return "[" + descriptor(type.GetElementType());
			System.Type t = type.IsGenericType ? type.GetGenericTypeDefinition() : type;
			// Java packages are lower case; as in IKVM, the Java name of a .NET type is prefixed by "cli.".
			string prefix = t.Namespace != null && char.IsUpper(t.Namespace[0]) ? "cli." : "";
			return prefix + (t.FullName ?? t.Name).Replace('+', '$');
		}

		public string getSimpleName()
		{
			if (type.IsArray) return getComponentType().getSimpleName() + "[]";
			string name = getName();
			// For a local class "Outer$1Local" this gives "1Local", and for an anonymous "Outer$1"
			// it gives "1"; Java gives "Local" and an empty string.
			int i = System.Math.Max(name.LastIndexOf('.'), name.LastIndexOf('$'));
			return name.Substring(i + 1);
		}

		public string getCanonicalName()
		{
			if (type.IsArray) return getComponentType().getCanonicalName() + "[]";
			// Never null here; Java returns null for local and anonymous classes.
			return getName().Replace('$', '.');
		}

		public override string toString() => (isInterface() ? "interface " : isPrimitive() ? "" : "class ") + getName();

		public bool isInterface() => type.IsInterface;
		public bool isArray() => type.IsArray;
		public bool isPrimitive() => type.IsPrimitive || type == typeof(void);
		public bool isEnum() => type.BaseType == typeof(Enum);
		public Class getComponentType() => type.IsArray ? of(type.GetElementType()) : null;

		public bool isInstance(object obj) => obj != null && !isPrimitive() && type.IsInstanceOfType(obj);

		public bool isAssignableFrom(Class cls)
		{
			if (isPrimitive() || cls.isPrimitive())
				return this == cls;
			return type.IsAssignableFrom(cls.type);
		}

		public Class getSuperclass()
		{
			if (type == typeof(object) || type.IsInterface || isPrimitive())
				return null;
			System.Type b = type.BaseType;
			if (b == null || b == typeof(Object) || b.Namespace == "System" || b.Namespace?.StartsWith("System.") == true)
				return of(typeof(object));
			return of(b);
		}

		/// <summary>The interfaces that the type itself names, as Java reports them.</summary>
		public Class[] getInterfaces()
		{
			// GetInterfaces has no set order, so the result may differ from Java's declaration
			// order. An interface that the class names again, although its base class or another
			// of its interfaces already has it, is dropped here; Java would list it.
			System.Type[] all = type.GetInterfaces();
			IEnumerable<System.Type> inherited = (type.IsInterface ? System.Type.EmptyTypes : type.BaseType?.GetInterfaces() ?? System.Type.EmptyTypes)
				.Concat(all.SelectMany(i => i.GetInterfaces()));
			return all.Except(inherited).Where(i => i.Namespace != "System.Runtime.Serialization").Select(of).ToArray();
		}

		/// <summary>
		/// Never null here, while Java gives null for classes of the bootstrap loader, such as
		/// java.lang.String.
		/// </summary>
		public ClassLoader getClassLoader() => ClassLoader.of(type.Assembly);
		public ClassLoader getClassLoader(ikvm.@internal.CallerID callerId) => getClassLoader();

		/// <summary>Public methods, inherited ones included (for an interface, those of its super-interfaces).</summary>
		public Method[] getMethods()
		{
			IEnumerable<System.Type> types = type.IsInterface ? new[] { type }.Concat(type.GetInterfaces()) : ancestry();
			return types.SelectMany(t => t.GetMethods(AllMembers)).Where(m => m.IsPublic && m.DeclaringType != typeof(object) && Reflect.visible(m))
				.GroupBy(m => m.GetBaseDefinition()).Select(g => new Method(g.First())).ToArray();
		}

		public Method[] getMethods(ikvm.@internal.CallerID callerId) => getMethods();
		public Field[] getDeclaredFields() => type.GetFields(AllMembers).Where(Reflect.visible).Select(f => new Field(f)).ToArray();
		public Field[] getDeclaredFields(ikvm.@internal.CallerID callerId) => getDeclaredFields();

		public Constructor getDeclaredConstructor(Class[] parameterTypes) => findConstructor(parameterTypes, true);
		public Constructor getDeclaredConstructor(Class[] parameterTypes, ikvm.@internal.CallerID callerId) => findConstructor(parameterTypes, true);
		public Constructor getConstructor(Class[] parameterTypes) => findConstructor(parameterTypes, false);
		public Constructor getConstructor(Class[] parameterTypes, ikvm.@internal.CallerID callerId) => findConstructor(parameterTypes, false);

		private Constructor findConstructor(Class[] parameterTypes, bool declared)
		{
			System.Type[] types = (parameterTypes ?? new Class[0]).Select(c => c.type).ToArray();
			ConstructorInfo ctor = type.GetConstructor(BindingFlags.Public | BindingFlags.Instance | (declared ? BindingFlags.NonPublic : 0), null, types, null);
			if (ctor == null || !Reflect.visible(ctor))
				throw new NoSuchMethodException(getName() + ".<init>(" + string.Join(",", types.Select(t => of(t).getName())) + ")");
			return new Constructor(ctor);
		}

		/// <summary>
		/// A missing no-argument constructor throws NoSuchMethodException here; Java's newInstance
		/// throws InstantiationException.
		/// </summary>
		public object newInstance() => getDeclaredConstructor(new Class[0]).newInstance(new object[0]);
		public object newInstance(ikvm.@internal.CallerID callerId) => newInstance();

		private object[] enumConstants;

		public object[] getEnumConstants()
		{
			if (!isEnum())
				return null;
			if (enumConstants == null)
			{
				var values = (System.Array)type.GetMethod("values", BindingFlags.Public | BindingFlags.Static, null, System.Type.EmptyTypes, null).Invoke(null, null);
				enumConstants = values.Cast<object>().ToArray();
			}
			return (object[])enumConstants.Clone();
		}

		public java.lang.annotation.Annotation getAnnotation(Class annotationClass)
		{
			for (System.Type t = type; t != null; t = t.BaseType)
			{
				java.lang.annotation.Annotation a = Reflect.annotation(t, annotationClass);
				if (a != null || !annotationClass.type.IsDefined(typeof(java.lang.annotation.InheritedAttribute), false))
					return a;
			}
			return null;
		}

		public bool isAnnotationPresent(Class annotationClass) => getAnnotation(annotationClass) != null;

		private IEnumerable<System.Type> ancestry()
		{
			for (System.Type t = type; t != null; t = t.BaseType)
				yield return t;
		}

		internal static string primitiveName(System.Type t) =>
			t == typeof(int) ? "int" : t == typeof(long) ? "long" : t == typeof(bool) ? "boolean" : t == typeof(double) ? "double" :
			t == typeof(float) ? "float" : t == typeof(short) ? "short" : t == typeof(sbyte) || t == typeof(byte) ? "byte" :
			t == typeof(char) ? "char" : t == typeof(void) ? "void" : t.Name;

		private static string descriptor(System.Type t) =>
			t == typeof(int) ? "I" : t == typeof(long) ? "J" : t == typeof(bool) ? "Z" : t == typeof(double) ? "D" :
			t == typeof(float) ? "F" : t == typeof(short) ? "S" : t == typeof(sbyte) || t == typeof(byte) ? "B" : t == typeof(char) ? "C" :
			t.IsArray ? "[" + descriptor(t.GetElementType()) : "L" + of(t).getName() + ";";
	}
}
