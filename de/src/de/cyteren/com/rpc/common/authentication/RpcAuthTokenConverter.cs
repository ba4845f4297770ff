/*
 * Declares a two-way mapping between a transport token type and an auth token type. Each type is
 * exposed as a Class through getTransportType and getAuthType, so a caller can check which pair a
 * converter handles before calling either convert overload.
 */
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.common.authentication
{
	// This class is a .NET compatible description of the Java RpcAuthTokenConverter generic interface
	[global::IKVM.Attributes.Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;AuthToken::Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>Ljava/lang/Object;")]
	public interface RpcAuthTokenConverter
	{
		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<TAuthToken;>;")]
		global::java.lang.Class getAuthType();
		
		[global::IKVM.Attributes.Signature("(TAuthToken;)TTransportToken;")]
		global::de.cyteren.com.rpc.common.RpcTransportToken convert(global::de.cyteren.com.rpc.common.authentication.RpcAuthToken rat);
		
		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<TTransportToken;>;")]
		global::java.lang.Class getTransportType();
		
		/// <summary>
		/// The two convert overloads differ only by parameter type. In C#, a null literal, or an
		/// argument whose static type implements both token interfaces, is ambiguous and needs a
		/// cast.
		/// </summary>
		[global::IKVM.Attributes.Signature("(TTransportToken;)TAuthToken;")]
		global::de.cyteren.com.rpc.common.authentication.RpcAuthToken convert(global::de.cyteren.com.rpc.common.RpcTransportToken rtt);
	}
}
