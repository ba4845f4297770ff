/*
 * After the rest of the interceptor chain has handled an incoming request, this replaces the
 * return value of any call whose target method is declared void with Boolean true. The typed
 * overload does the work, and the overload taking the common request type only casts and forwards
 * to it.
 */
namespace de.cyteren.com.rpc.xmlrpc;

[global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lde/cyteren/com/rpc/server/interceptor/IncomingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
[global::IKVM.Attributes.ImplementsAttribute(new string[] {
    "de.cyteren.com.rpc.server.interceptor.IncomingRequestInterceptor"
})]
public class XmlRpcVoidMethodInterceptor : global::java.lang.Object, global::de.cyteren.com.rpc.server.interceptor.IncomingRequestInterceptor, global::de.cyteren.com.rpc.common.interceptor.RpcRequestInterceptor
{
    [global::IKVM.Attributes.LineNumberTableAttribute(24)]
    public XmlRpcVoidMethodInterceptor() {}
    
    [global::IKVM.Attributes.ThrowsAttribute(new string[] {
        "de.cyteren.com.rpc.RpcException"
    })]
    [global::IKVM.Attributes.SignatureAttribute("(Lde/cyteren/com/rpc/server/IncomingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChainLink;)V")]
    [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 174, 198, 103, 117, 142 })]
    public virtual void interceptRequest(de.cyteren.com.rpc.server.IncomingRequest request, de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink interceptorChain) {
        // The chain runs first so that every later link has finished before the value below is
        // set, and none of them can overwrite it.
        interceptorChain.processRequest();
        java.lang.reflect.Method method = request.getRpcMethod();
        // A request with no resolved method is left as it is. For a method declared void, such as
        // void ping(), the reply carries true instead of nothing, because the base XML-RPC value
        // types have no void.
        if ((object)method != null && java.lang.Void.TYPE.equals(method.getReturnType())) {
            request.setReturnValue(java.lang.Boolean.valueOf(true));
        }
    }
    
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::IKVM.Attributes.ThrowsAttribute(new string[] {
        "de.cyteren.com.rpc.RpcException"
    })]
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge)]
    [global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] {
        global::IKVM.Attributes.Modifiers.Synthetic,
        global::IKVM.Attributes.Modifiers.Synthetic
    })]
    [global::IKVM.Attributes.LineNumberTableAttribute(24)]
    public virtual void interceptRequest(de.cyteren.com.rpc.common.RpcRequest request, de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink interceptorChain) {
        // A request that is not of the incoming type makes this cast throw.
        interceptRequest((de.cyteren.com.rpc.server.IncomingRequest) (object) request, interceptorChain);
    }
}
