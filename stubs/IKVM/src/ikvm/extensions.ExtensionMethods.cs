// Stand-in for the IKVM runtime: ikvm.extensions, Java's Object methods as extension methods on any .NET object.
namespace ikvm.extensions
{
	public static class ExtensionMethods
	{
		public static java.lang.Class getClass(this object o) => java.lang.Object.instancehelper_getClass(o);
		public static bool equals(this object o, object other) => java.lang.Object.instancehelper_equals(o, other);
		public static int hashCode(this object o) => java.lang.Object.instancehelper_hashCode(o);
		public static string toString(this object o) => java.lang.Object.instancehelper_toString(o);
	}
}
