/*
 * Carries out one outgoing request in-process: it reads the target token from the base-class
 * request and finds the factory registered under that token's server name. It then creates a new
 * executor and runs the named method with the request's parameters and the callback token. The
 * result is written back into the same request object.
 */
using IKVM.Attributes;

namespace de.cyteren.com.rpc.direct {
    [Signature("Lde/cyteren/com/rpc/client/OutgoingRequestProcessorBase<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
    public class DirectRpcOutgoingRequestProcessor : de.cyteren.com.rpc.client.OutgoingRequestProcessorBase {
        /// <summary>
        /// Never null after construction, because a null argument is replaced with a token that has
        /// neither a name nor auth.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private DirectTransportToken callbackServerToken;

        /// <summary>
        /// Null until the first processRequest, then replaced with a new executor on every call.
        /// </summary>
        [Signature("Lde/cyteren/com/rpc/server/RequestExecutor<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
        private de.cyteren.com.rpc.server.RequestExecutor requestExecutor;

        [LineNumberTable(new byte[] { 159, 178, 232, 55, 231, 74, 99, 141, 135 })]
        internal DirectRpcOutgoingRequestProcessor(DirectTransportToken callbackToken) {
            this.requestExecutor = null;
            if (callbackToken == null) {
                this.callbackServerToken = new DirectTransportToken();
            } else {
                this.callbackServerToken = callbackToken;
            }
        }

        /// <summary>
        /// The cast assumes the request's target token is a DirectTransportToken. If the name is
        /// not registered, lookup throws an RpcException and no executor is created.
        /// </summary>
        [LineNumberTable(new byte[] { 8, 113, 135, 102, 136, 108 })]
        [Throws("de.cyteren.com.rpc.RpcException")]
        private void prepareRequestExecutor() {
            DirectTransportToken targetToken = (DirectTransportToken)(object)this.request.getTargetTransportToken();
            string serverName = targetToken.getServerName();
            DirectRpcRequestExecutorFactoryRegistry registry = DirectRpcRequestExecutorFactoryRegistry.getInstance();
            de.cyteren.com.rpc.server.RequestExecutorFactory factory = registry.lookupExecutorFactoryWithName(serverName);
            this.requestExecutor = factory.createRpcRequestExecutor();
        }

        /// <summary>
        /// The executor must be prepared first, because execute uses the field that
        /// prepareRequestExecutor just assigned. Any RpcException from lookup or execution
        /// propagates before a return value is set.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 191, 134, 191, 9, 110 })]
        [Throws("de.cyteren.com.rpc.RpcException")]
        protected internal override void processRequest() {
            this.prepareRequestExecutor();
            object returnValue = this.requestExecutor.execute(this.request.getRpcMethodName(), this.request.getParameters(), this.callbackServerToken);
            this.request.setReturnValue(returnValue);
        }
    }
}
