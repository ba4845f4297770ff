using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.client
{
	// This class is a .NET compatible description of the Java OutgoingRequestProcessorFactory generic interface
	[global::IKVM.Attributes.Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;")]
	public interface OutgoingRequestProcessorFactory
	{
		/// <summary>
		/// Each call returns a processor typed to the factory's transport token type.
		/// </summary>
		[global::IKVM.Attributes.Signature("()Lde/cyteren/com/rpc/client/OutgoingRequestProcessor<TTransportToken;>;")]
		global::de.cyteren.com.rpc.client.OutgoingRequestProcessor createOutgoingRequestProcessor();
	}
}
