// Stand-in for the Java class library: java.lang.reflect Proxy (a real dynamic proxy), InvocationHandler, InvocationTargetException, Array.
using System.Reflection;

namespace java.lang.reflect
{
	public interface InvocationHandler
	{
		object invoke(object proxy, Method method, object[] args);
	}

	/// <summary>
	/// The proxy class: every call of an interface method goes to the handler, with primitive arguments boxed
	/// in their Java wrappers; the handler's result is unboxed back for the method's .NET return type.
	/// </summary>
	public class Proxy : DispatchProxy
	{
		protected InvocationHandler h;

		public static object newProxyInstance(ClassLoader loader, Class[] interfaces, InvocationHandler h)
		{
			if (h == null)
				throw new NullPointerException();
			if (interfaces.Length != 1)
				throw new IllegalArgumentException("a proxy here implements exactly one interface, not " + interfaces.Length);
			if (!interfaces[0].isInterface())
				throw new IllegalArgumentException(interfaces[0].getName() + " is not an interface");
			var proxy = (Proxy)Create(interfaces[0].type, typeof(Proxy));
			proxy.h = h;
			return proxy;
		}

		public static object newProxyInstance(ClassLoader loader, Class[] interfaces, InvocationHandler h, ikvm.@internal.CallerID callerId) =>
			newProxyInstance(loader, interfaces, h);

		public static InvocationHandler getInvocationHandler(object proxy) =>
			(proxy as Proxy ?? throw new IllegalArgumentException("not a proxy instance")).h;

		public static InvocationHandler getInvocationHandler(object proxy, ikvm.@internal.CallerID callerId) => getInvocationHandler(proxy);

		protected override object Invoke(MethodInfo targetMethod, object[] args)
		{
			object[] javaArgs = null;
			if (args != null && args.Length > 0)
			{
				javaArgs = new object[args.Length];
				for (int i = 0; i < args.Length; i++)
					javaArgs[i] = Reflect.toJava(args[i]);
			}
			object result = h.invoke(this, new Method(targetMethod), javaArgs);
			if (targetMethod.ReturnType == typeof(void))
				return null;
			if (result == null && targetMethod.ReturnType.IsPrimitive)
				throw new NullPointerException("the invocation handler returned null for " + targetMethod.Name);
			return Reflect.toNet(result, targetMethod.ReturnType);
		}
	}

	public class InvocationTargetException : ReflectiveOperationException
	{
		private readonly Throwable target;

		public InvocationTargetException(Throwable target) : base((string)null, target) { this.target = target; }
		public InvocationTargetException(Throwable target, string message) : base(message, target) { this.target = target; }

		public Throwable getTargetException() => target;
		public override Throwable getCause() => target;
	}

	public sealed class Array
	{
		private Array() { }

		public static object newInstance(Class componentType, int length)
		{
			if (componentType.type == typeof(void))
				throw new IllegalArgumentException("void array");
			return System.Array.CreateInstance(componentType.type, length);
		}

		public static int getLength(object array) => asArray(array).Length;

		/// <summary>The element, a primitive one boxed in its Java wrapper.</summary>
		public static object get(object array, int index) => Reflect.toJava(asArray(array).GetValue(index));

		/// <summary>Stores the value, a Java wrapper unboxed for a primitive array.</summary>
		public static void set(object array, int index, object value)
		{
			System.Array a = asArray(array);
			a.SetValue(Reflect.toNet(value, a.GetType().GetElementType()), index);
		}

		private static System.Array asArray(object array)
		{
			if (array == null)
				throw new NullPointerException();
			return array as System.Array ?? throw new IllegalArgumentException("Argument is not an array");
		}
	}
}
