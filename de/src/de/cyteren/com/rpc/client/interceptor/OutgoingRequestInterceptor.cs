using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.client.interceptor
{
	// This class is a .NET compatible description of the Java OutgoingRequestInterceptor generic interface
	[global::IKVM.Attributes.Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;Lde/cyteren/com/rpc/common/interceptor/RpcRequestInterceptor<Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;>;")]
	[global::IKVM.Attributes.Implements(new string[] { "de.cyteren.com.rpc.common.interceptor.RpcRequestInterceptor" })]
	public interface OutgoingRequestInterceptor : global::de.cyteren.com.rpc.common.interceptor.RpcRequestInterceptor
	{
		// An interceptor in the client chain; it is handed OutgoingRequests only. The erased
		// interceptRequest comes from RpcRequestInterceptor.
	}
}
