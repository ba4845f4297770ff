/*
 * Interceptor that does no work of its own and only hands the request to the rest of the chain.
 * One shared instance is created in the static constructor and exposed through INSTANCE; the
 * constructor is private, so instances can only be made inside the class.
 * ValueTranslationRequestInterceptor returns this instance when a request needs no value
 * translation.
 */
using System.ComponentModel;
using IKVM.Attributes;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.interceptor;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.server.interceptor;
using java.lang;

namespace de.cyteren.com.rpc.server.interceptor
{
	[Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/server/interceptor/IncomingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
	[Implements(new string[] { "de.cyteren.com.rpc.server.interceptor.IncomingRequestInterceptor" })]
	public class NoOperationRequestInterceptor : Object, IncomingRequestInterceptor, RpcRequestInterceptor
	{
		// Shared instance. Other classes in the assembly also read it directly through internal
		// access, as well as through INSTANCE.
		internal static NoOperationRequestInterceptor instance;

		[ThrowsAttribute(new[] { "de.cyteren.com.rpc.RpcException" })]
		[Signature("(Lde/cyteren/com/rpc/server/IncomingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChainLink;)V")]
		[LineNumberTable(new byte[] { 159, 175, 104 })]
		public virtual void interceptRequest(IncomingRequest request, RequestInterceptorChainLink interceptorChain)
		{
			interceptorChain.processRequest();
		}

		[LineNumberTable(new byte[] { 159, 164, 136 })]
		private NoOperationRequestInterceptor()
		{
		}

		// Overload for the general RpcRequest type. It casts to IncomingRequest and delegates to
		// the method above.
		[ThrowsAttribute(new[] { "de.cyteren.com.rpc.RpcException" })]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodParameters(new[] { Modifiers.Synthetic, Modifiers.Synthetic })]
		[LineNumberTable(19)]
		public virtual void interceptRequest(RpcRequest request, RequestInterceptorChainLink interceptorChain)
		{
			interceptRequest((IncomingRequest) (object) request, interceptorChain);
		}


		[LineNumberTable(20)]
		static NoOperationRequestInterceptor()
		{
			instance = new NoOperationRequestInterceptor();
		}

		// Read-only access to the shared instance built in the static constructor.
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		public static NoOperationRequestInterceptor INSTANCE
		{
			[HideFromJava]
			get { return instance; }
		}
	}
}
