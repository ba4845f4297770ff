/*
 * Declares a server-side executor generic over TransportToken. It is given an object registry and
 * an auth-token converter through setters. Its execute method takes a string, an argument array
 * and the caller's transport token, and returns an object or throws RpcException.
 */
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.server
{
	// This class is a .NET compatible description of the Java RequestExecutor generic interface
	[global::IKVM.Attributes.Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;")]
	public interface RequestExecutor
	{
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;[Ljava/lang/Object;TTransportToken;)Ljava/lang/Object;")]
		object execute(string str, object[] oa, global::de.cyteren.com.rpc.common.RpcTransportToken rtt);

		void setServerObjectRegistry(global::de.cyteren.com.rpc.server.RpcObjectRegistry ror);

		[global::IKVM.Attributes.Signature("(Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<+Lde/cyteren/com/rpc/common/RpcTransportToken;+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)V")]
		void setAuthTokenConverter(global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter ratc);

		/// <summary>
		/// Turns any java.lang.Exception into an RpcException. Unlike execute, it declares no
		/// Throws.
		/// </summary>
		global::de.cyteren.com.rpc.@RpcException convertExceptionToRpcException(global::java.lang.@Exception e);
	}
}
