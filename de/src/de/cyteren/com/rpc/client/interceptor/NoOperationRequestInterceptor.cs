/*
 * Pass-through interceptor that only continues the chain; the asynchronous and value translation
 * factories return its shared INSTANCE when a request needs no handling.
 */
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.interceptor;

namespace de.cyteren.com.rpc.client.interceptor
{
    public class NoOperationRequestInterceptor : RpcRequestInterceptor, OutgoingRequestInterceptor
    {

        public static readonly NoOperationRequestInterceptor INSTANCE = new NoOperationRequestInterceptor();

        /// <summary>
        /// The private constructor keeps INSTANCE the only object; having no state, it is shared by
        /// all requests.
        /// </summary>
        private NoOperationRequestInterceptor()
        {
        }

        public virtual void interceptRequest(OutgoingRequest request, RequestInterceptorChainLink interceptorChain)
        {
            interceptorChain.processRequest();
        }

        public virtual void interceptRequest(RpcRequest request, RequestInterceptorChainLink interceptorChain)
        {
            interceptRequest((OutgoingRequest)request, interceptorChain);
        }
    }
}
