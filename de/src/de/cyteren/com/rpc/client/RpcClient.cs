/*
 * Declares the client side of the RPC layer as a Java generic interface over a TransportToken
 * type, which .NET sees with erased types. It holds default server transport and auth tokens, a
 * set of auth-token converters, outgoing request interceptors and an exception converter. From
 * these it builds proxies for interfaces and RpcAgent instances. The generic parameters appear
 * only in the Signature attributes, so C# callers see object, Class and the base token types and
 * must cast results themselves.
 */
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.client
{
	// This class is a .NET compatible description of the Java RpcClient generic interface
	[global::IKVM.Attributes.Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;")]
	public interface RpcClient
	{
		/// <summary>
		/// RpcException is declared as a Java checked exception. C# does not enforce it, so a
		/// caller must choose to catch it.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[global::IKVM.Attributes.Signature("()TTransportToken;")]
		global::de.cyteren.com.rpc.common.RpcTransportToken getDefaultServerTransportToken();
		
		/// <summary>
		/// The Java signature takes the client's own TransportToken type, but the .NET parameter is
		/// the base RpcTransportToken. A token of a different implementation therefore compiles in
		/// C# even though it does not fit the Java signature.
		/// </summary>
		[global::IKVM.Attributes.Signature("(TTransportToken;)V")]
		void setDefaultServerTransportToken(global::de.cyteren.com.rpc.common.RpcTransportToken rtt);

		/// <summary>
		/// Unlike the transport-token getter, this getter declares no RpcException.
		/// </summary>
		global::de.cyteren.com.rpc.common.authentication.RpcAuthToken getDefaultServerAuthToken();

		void setDefaultServerAuthToken(global::de.cyteren.com.rpc.common.authentication.RpcAuthToken rat);

		/// <summary>
		/// The converter is typed RpcAuthTokenConverter&lt;TransportToken, AuthToken&gt;, where
		/// AuthToken is a method-level type parameter. Converters for different auth token classes
		/// can therefore be passed against the same transport token type.
		/// </summary>
		[global::IKVM.Attributes.Signature("<AuthToken::Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>(Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<TTransportToken;TAuthToken;>;)V")]
		void registerAuthTokenConverter(global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter ratc);

		[global::IKVM.Attributes.Signature("<AuthToken::Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>(Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<TTransportToken;TAuthToken;>;)V")]
		void unregisterAuthTokenConverter(global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter ratc);

		/// <summary>
		/// The Java signature ties the result to the Class argument: passing Class&lt;T&gt; yields
		/// a T. .NET sees object, so a cast is needed. Both IllegalArgumentException and
		/// RpcException are declared.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalArgumentException", "de.cyteren.com.rpc.RpcException" })]
		[global::IKVM.Attributes.Signature("<RpcInterface:Ljava/lang/Object;>(Ljava/lang/Class<TRpcInterface;>;TTransportToken;)TRpcInterface;")]
		object createRpcProxy(global::java.lang.Class c, global::de.cyteren.com.rpc.common.RpcTransportToken rtt);

		/// <summary>
		/// This overload takes an auth token instead of a transport token. In C# a null second
		/// argument matches both overloads, so it needs a cast to pick one.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalArgumentException", "de.cyteren.com.rpc.RpcException" })]
		[global::IKVM.Attributes.Signature("<RpcInterface:Ljava/lang/Object;AuthToken::Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>(Ljava/lang/Class<TRpcInterface;>;TAuthToken;)TRpcInterface;")]
		object createRpcProxy(global::java.lang.Class c, global::de.cyteren.com.rpc.common.authentication.RpcAuthToken rat);

		/// <summary>
		/// This overload takes no token. In this interface, the only other way to name a server or
		/// credentials is the pair of default tokens set above.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalArgumentException", "de.cyteren.com.rpc.RpcException" })]
		[global::IKVM.Attributes.Signature("<RpcInterface:Ljava/lang/Object;>(Ljava/lang/Class<TRpcInterface;>;)TRpcInterface;")]
		object createRpcProxy(global::java.lang.Class c);

		/// <summary>
		/// Here the Class argument names an RpcAgent subtype X over some interface type, and the
		/// result is that same X. The leading string is passed alongside and has no constraint in
		/// the signature.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalArgumentException", "de.cyteren.com.rpc.RpcException" })]
		[global::IKVM.Attributes.Signature("<RpcInterface:Ljava/lang/Object;X::Lde/cyteren/com/rpc/services/RpcAgent<TRpcInterface;>;>(Ljava/lang/String;Ljava/lang/Class<TX;>;TTransportToken;)TX;")]
		global::de.cyteren.com.rpc.services.RpcAgent createRpcAgent(string str, global::java.lang.Class c, global::de.cyteren.com.rpc.common.RpcTransportToken rtt);

		/// <summary>
		/// This is the auth-token form of createRpcAgent. As with createRpcProxy, a null third
		/// argument is ambiguous in C# between this overload and the transport-token overload.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalArgumentException", "de.cyteren.com.rpc.RpcException" })]
		[global::IKVM.Attributes.Signature("<RpcInterface:Ljava/lang/Object;Agent::Lde/cyteren/com/rpc/services/RpcAgent<TRpcInterface;>;AuthToken::Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>(Ljava/lang/String;Ljava/lang/Class<TAgent;>;TAuthToken;)TAgent;")]
		global::de.cyteren.com.rpc.services.RpcAgent createRpcAgent(string str, global::java.lang.Class c, global::de.cyteren.com.rpc.common.authentication.RpcAuthToken rat);
		
		/// <summary>
		/// This agent overload takes no token, matching the token-less createRpcProxy.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalArgumentException", "de.cyteren.com.rpc.RpcException" })]
		[global::IKVM.Attributes.Signature("<RpcInterface:Ljava/lang/Object;X::Lde/cyteren/com/rpc/services/RpcAgent<TRpcInterface;>;>(Ljava/lang/String;Ljava/lang/Class<TX;>;)TX;")]
		global::de.cyteren.com.rpc.services.RpcAgent createRpcAgent(string str, global::java.lang.Class c);

		/// <summary>
		/// Accepts OutgoingRequestInterceptor&lt;? super TransportToken&gt;, so an interceptor
		/// written for a supertype of the client's token type also fits.
		/// removeRpcRequestInterceptor takes the same type.
		/// </summary>
		[global::IKVM.Attributes.Signature("(Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<-TTransportToken;>;)V")]
		void addRpcRequestInterceptor(global::de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor ori);

		[global::IKVM.Attributes.Signature("(Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<-TTransportToken;>;)V")]
		void removeRpcRequestInterceptor(global::de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor ori);

		/// <summary>
		/// Declared to throw InterruptedException, the Java signal that a blocked thread was
		/// interrupted. The overload with a long argument declares the same.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.InterruptedException" })]
		void waitForPendingRequests();

		[global::IKVM.Attributes.Throws(new string[] { "java.lang.InterruptedException" })]
		void waitForPendingRequests(long l);

		/// <summary>
		/// The setter and the getter both use RpcExceptionConverter&lt;? super TransportToken&gt;.
		/// That converter's single method takes a Throwable and the OutgoingRequest and returns the
		/// Throwable to be thrown on the proxy.
		/// </summary>
		[global::IKVM.Attributes.Signature("(Lde/cyteren/com/rpc/client/RpcExceptionConverter<-TTransportToken;>;)V")]
		void setExceptionConverter(global::de.cyteren.com.rpc.client.RpcExceptionConverter rec);

		[global::IKVM.Attributes.Signature("()Lde/cyteren/com/rpc/client/RpcExceptionConverter<-TTransportToken;>;")]
		global::de.cyteren.com.rpc.client.RpcExceptionConverter getExceptionConverter();
	}
}
