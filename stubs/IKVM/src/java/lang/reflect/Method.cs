// Stand-in for the Java class library: java.lang.reflect.Method over System.Reflection.MethodInfo.
using System.Linq;
using System.Reflection;
using IKVM.Attributes;

namespace java.lang.reflect
{
	public sealed class Method : Object
	{
		internal readonly MethodInfo method;

		internal Method(MethodInfo method) { this.method = method; }

		public string getName() => method.Name;
		public Class getDeclaringClass() => Class.of(method.DeclaringType);
		public Class getReturnType() => Class.of(method.ReturnType);
		public Class[] getParameterTypes() => method.GetParameters().Select(p => Class.of(p.ParameterType)).ToArray();

		public Type getGenericReturnType() => Reflect.genericMethodTypes(method)?.Last() ?? getReturnType();
		public Type[] getGenericParameterTypes() => Reflect.genericMethodTypes(method)?.SkipLast(1).ToArray() ?? getParameterTypes();

		/// <summary>The checked exceptions that the Java method declares (its [Throws] names).</summary>
		public Class[] getExceptionTypes()
		{
			string[] names = method.GetCustomAttribute<ThrowsAttribute>(false)?.Classes ?? new string[0];
			return names.Select(n =>
			{
				try { return Class.forName(n, false, null); }
				catch (ClassNotFoundException) { return null; }
			}).Where(c => c != null).ToArray();
		}

		/// <summary>
		/// The flag is ignored in this stub. In Java it decides whether invoke skips access checks.
		/// </summary>
		public void setAccessible(bool flag) { }

		public object invoke(object obj, object[] args)
		{
			if (!method.IsStatic && obj == null)
				throw new NullPointerException();
			object[] netArgs = Reflect.toNet(args, method.GetParameters());
			return Reflect.call(() => method.Invoke(method.IsStatic ? null : obj, netArgs));
		}

		public object invoke(object obj, object[] args, ikvm.@internal.CallerID callerId) => invoke(obj, args);

		public java.lang.annotation.Annotation getAnnotation(Class annotationClass) => Reflect.annotation(method, annotationClass);
		public bool isAnnotationPresent(Class annotationClass) => getAnnotation(annotationClass) != null;

		public override bool equals(object o) => o is Method m && m.method == method;
		public override int hashCode() => method.GetHashCode();
		/// <summary>
		/// Unlike Java's toString, this leaves out the modifiers and the throws clause.
		/// </summary>
		public override string toString() =>
			getReturnType().getName() + " " + getDeclaringClass().getName() + "." + getName() + "(" + string.Join(",", getParameterTypes().Select(c => c.getName())) + ")";
	}
}
