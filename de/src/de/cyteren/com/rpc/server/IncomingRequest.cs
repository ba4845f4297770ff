/*
 * Extends RpcRequest with the transport token on which the request arrived, typed by the
 * TransportToken parameter so server code can see which source the call came from. The token is
 * required and cannot be changed after construction.
 */
using de.cyteren.com.rpc.common;
using IKVM.Attributes;
using java.lang;
using java.lang.reflect;
using org.apache.commons.lang3;

namespace de.cyteren.com.rpc.server;

[Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Lde/cyteren/com/rpc/common/RpcRequest<TTransportToken;>;")]
public class IncomingRequest : RpcRequest
{
	[Signature("TTransportToken;")]
	private RpcTransportToken sourceTransportToken;

	[Signature("()TTransportToken;")]
	public virtual RpcTransportToken getSourceTransportToken()
	{
		return sourceTransportToken;
	}

	[Throws(new string[] { "java.lang.IllegalArgumentException" })]
	[Signature("(Ljava/lang/String;Ljava/lang/Class<*>;Ljava/lang/reflect/Method;[Ljava/lang/Object;TTransportToken;)V")]
	[LineNumberTable(new byte[] { 159, 190, 109, 115, 104 })]
	public IncomingRequest(string rpcMethodName, Class rpcInterface, Method rpcMethod, object[] @params, RpcTransportToken sourceTransportToken)
		: base(rpcMethodName, rpcInterface, rpcMethod, @params)
	{
		// A null token fails here, after the base constructor has already checked its own
		// arguments.
		Validate.notNull((object)sourceTransportToken, "sourceTransportToken=null", new object[0]);
		this.sourceTransportToken = sourceTransportToken;
	}
}
