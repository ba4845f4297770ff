// Stand-in for the IKVM runtime: ikvm.runtime.Util, between java.lang.Class and System.Type.
namespace ikvm.runtime
{
	public static class Util
	{
		public static java.lang.Class getClassFromTypeHandle(System.RuntimeTypeHandle handle) => java.lang.Class.of(System.Type.GetTypeFromHandle(handle));
	}
}
