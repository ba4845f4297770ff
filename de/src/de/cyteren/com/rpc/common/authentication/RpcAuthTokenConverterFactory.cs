using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.common.authentication
{
	// This class is a .NET compatible description of the Java RpcAuthTokenConverterFactory generic interface
	[global::IKVM.Attributes.Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;")]
	public interface RpcAuthTokenConverterFactory
	{
		/// <summary>
		/// The wildcard means the auth type is fixed by whichever converter is returned.
		/// </summary>
		[global::IKVM.Attributes.Signature("()Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<TTransportToken;+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
		global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter getConverter();
	}
}
