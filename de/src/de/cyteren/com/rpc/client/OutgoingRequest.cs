/*
 * Describes a call leaving the client: on top of the base request's name, interface, method and
 * parameters it records the target transport token and the sending client. Both are read later,
 * for example when AutomaticFileTransfer creates its agents for the request.
 */
namespace de.cyteren.com.rpc.client
{
	using global::System;
	
	
	public class OutgoingRequest : global::de.cyteren.com.rpc.common.RpcRequest
	{
		private global::de.cyteren.com.rpc.common.RpcTransportToken targetTransportToken;
		
		private global::de.cyteren.com.rpc.client.RpcClientBase rpcClient;
		
		public virtual global::de.cyteren.com.rpc.common.RpcTransportToken getTargetTransportToken()
		{
			return this.targetTransportToken;
		}
		
		/// <summary>
		/// The only way to build an instance, since the constructor is private; the method name is
		/// computed by RpcObjectRegistry from the prefix, interface and method.
		/// </summary>
		public static global::de.cyteren.com.rpc.client.OutgoingRequest createRequestWithPrefix(string prefix, global::java.lang.Class rpcInterface, global::java.lang.reflect.Method rpcMethod, object[] @params, global::de.cyteren.com.rpc.common.RpcTransportToken targetTransportToken, global::de.cyteren.com.rpc.client.RpcClientBase rpcClient)
		{
			string name = global::de.cyteren.com.rpc.server.RpcObjectRegistry.computeRpcMethodName(prefix, rpcInterface, rpcMethod);
			return new global::de.cyteren.com.rpc.client.OutgoingRequest(name, rpcInterface, rpcMethod, @params, targetTransportToken, rpcClient);
		}
		
		public virtual global::de.cyteren.com.rpc.client.RpcClientBase getRpcClient()
		{
			return this.rpcClient;
		}
		
		private OutgoingRequest(string rpcMethodName, global::java.lang.Class rpcInterface, global::java.lang.reflect.Method rpcMethod, object[] @params, global::de.cyteren.com.rpc.common.RpcTransportToken targetTransportToken, global::de.cyteren.com.rpc.client.RpcClientBase rpcClient) : 
				base(rpcMethodName, rpcInterface, rpcMethod, @params)
		{
			// A null target token is rejected with an exception before any field is set; rpcClient
			// is stored as given.
			global::org.apache.commons.lang3.Validate.notNull((object)targetTransportToken, "targetTransportToken=null", new object[0]);
			this.targetTransportToken = targetTransportToken;
			this.rpcClient = rpcClient;
		}
	}
}
