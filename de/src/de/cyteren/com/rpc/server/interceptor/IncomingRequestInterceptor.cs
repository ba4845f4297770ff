using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.server.interceptor
{
	// This class is a .NET compatible description of the Java IncomingRequestInterceptor generic interface
	[global::IKVM.Attributes.Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;Lde/cyteren/com/rpc/common/interceptor/RpcRequestInterceptor<Lde/cyteren/com/rpc/server/IncomingRequest<TTransportToken;>;>;")]
	[global::IKVM.Attributes.Implements(new string[] { "de.cyteren.com.rpc.common.interceptor.RpcRequestInterceptor" })]
	public interface IncomingRequestInterceptor : global::de.cyteren.com.rpc.common.interceptor.RpcRequestInterceptor
	{
		// An interceptor in the server chain; it is handed IncomingRequests only. The erased
		// interceptRequest comes from RpcRequestInterceptor.
	}
}
