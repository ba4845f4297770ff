/*
 * Template-method base for processors of outgoing requests: the public processRequest stores the
 * request in a field and then calls the abstract processRequest(), which subclasses implement by
 * reading that field. Each call replaces the stored request.
 */
namespace de.cyteren.com.rpc.client
{
	using global::System;
	
	
	public abstract class OutgoingRequestProcessorBase : global::java.lang.Object, global::de.cyteren.com.rpc.client.OutgoingRequestProcessor, global::de.cyteren.com.rpc.common.RequestProcessor
	{
		protected internal global::de.cyteren.com.rpc.client.OutgoingRequest request;
		
		protected internal abstract void processRequest();
		
		public virtual void processRequest(global::de.cyteren.com.rpc.client.OutgoingRequest request)
		{
			this.request = request;
			this.processRequest();
		}
		
		public OutgoingRequestProcessorBase() : 
				base()
		{
			this.request = null;
		}
		
		/// <summary>
		/// Reads this.request, so it is only meaningful during processRequest. An RpcTimeout
		/// annotation found for the interface and method supplies the value; otherwise 30000 is
		/// returned.
		/// </summary>
		protected internal virtual long getTimeoutForCall()
		{
			global::de.cyteren.com.rpc.annotation.RpcTimeout rpcTimeout = (global::de.cyteren.com.rpc.annotation.RpcTimeout)(object)global::de.cyteren.com.rpc.common.ReflectionUtils.findRpcAnnotation((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.com.rpc.annotation.RpcTimeout>.Value, this.request.getRpcInterface(), this.request.getRpcMethod());
			if (rpcTimeout != null)
			{
				return rpcTimeout.value();
			}
			else
			{
				return 30000L;
			}
		}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void processRequest(global::de.cyteren.com.rpc.common.RpcRequest rpcRequest)
		{
			// Casts the generic request, so passing an RpcRequest that is not an OutgoingRequest
			// makes the cast fail.
			this.processRequest((global::de.cyteren.com.rpc.client.OutgoingRequest)(object)rpcRequest);
		}
	}
}
