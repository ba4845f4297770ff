using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.client
{
	// This class is a .NET compatible description of the Java OutgoingRequestProcessor generic interface
	[global::IKVM.Attributes.Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;Lde/cyteren/com/rpc/common/RequestProcessor<Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;>;")]
	[global::IKVM.Attributes.Implements(new string[] { "de.cyteren.com.rpc.common.RequestProcessor" })]
	public interface OutgoingRequestProcessor : global::de.cyteren.com.rpc.common.RequestProcessor
	{
		// The last link of a client's interceptor chain: it sends the OutgoingRequest over the
		// transport and stores the answer as the request's return value. The erased
		// processRequest comes from RequestProcessor.
	}
}
