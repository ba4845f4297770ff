using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.common.interceptor
{
	// This class is a .NET compatible description of the Java RequestInterceptorChainLink interface
	public interface RequestInterceptorChainLink
	{
		/// <summary>
		/// Calling this passes control to the next link in the chain.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		void processRequest();
	}
}
