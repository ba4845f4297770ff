// Stand-in for the Java class library: java.lang.reflect.Constructor over System.Reflection.ConstructorInfo.
using System.Linq;
using System.Reflection;

namespace java.lang.reflect
{
	public sealed class Constructor : Object
	{
		internal readonly ConstructorInfo ctor;

		internal Constructor(ConstructorInfo ctor) { this.ctor = ctor; }

		public Class getDeclaringClass() => Class.of(ctor.DeclaringType);
		public Class[] getParameterTypes() => ctor.GetParameters().Select(p => Class.of(p.ParameterType)).ToArray();

		public object newInstance(object[] args)
		{
			if (ctor.DeclaringType.IsAbstract)
				throw new InstantiationException(getDeclaringClass().getName());
			object[] netArgs = Reflect.toNet(args, ctor.GetParameters());
			return Reflect.call(() => ctor.Invoke(netArgs));
		}

		public object newInstance(object[] args, ikvm.@internal.CallerID callerId) => newInstance(args);

		public override bool equals(object o) => o is Constructor c && c.ctor == ctor;
		public override int hashCode() => ctor.GetHashCode();
		/// <summary>
		/// Unlike Java's toString, this writes no modifiers and no throws clause, only the class
		/// name and the parameter type names.
		/// </summary>
		public override string toString() => getDeclaringClass().getName() + "(" + string.Join(",", getParameterTypes().Select(c => c.getName())) + ")";
	}
}
