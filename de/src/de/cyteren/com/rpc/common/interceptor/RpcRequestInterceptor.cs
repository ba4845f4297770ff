/*
 * Declares one hook that receives a request together with a RequestInterceptorChainLink, whose
 * only method, processRequest, takes no arguments. Both the hook and that method may throw
 * RpcException.
 */
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.common.interceptor
{
	// This class is a .NET compatible description of the Java RpcRequestInterceptor generic interface
	[global::IKVM.Attributes.Signature("<Request:Lde/cyteren/com/rpc/common/RpcRequest<*>;>Ljava/lang/Object;")]
	public interface RpcRequestInterceptor
	{
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[global::IKVM.Attributes.Signature("(TRequest;Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChainLink;)V")]
		void interceptRequest(global::de.cyteren.com.rpc.common.RpcRequest rr, global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink ricl);
	}
}
