using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.client
{
	// This class is a .NET compatible description of the Java RpcExceptionConverter generic interface
	[global::IKVM.Attributes.Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;")]
	public interface RpcExceptionConverter
	{
		/// <summary>
		/// This receives the raw failure and the request that caused it, and returns the exception
		/// thrown to the proxy caller, possibly a different one.
		/// </summary>
		[global::IKVM.Attributes.Signature("(Ljava/lang/Throwable;Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)Ljava/lang/Throwable;")]
		global::System.Exception convertExceptionToBeThrownOnProxy(global::System.Exception t, global::de.cyteren.com.rpc.client.OutgoingRequest or);
	}
}
