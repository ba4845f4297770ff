/*
 * Turns calls to methods marked asynchronous into fire-and-forget requests. The factory reads the
 * method's RpcAsynchronous annotation and returns either the shared no-op interceptor or a new
 * instance bound to the client's AsynchronousExecutor. When invoked, the interceptor rejects
 * non-void methods. It then wraps the rest of the interceptor chain in a Runnable and hands it to
 * the executor with the request's target transport token, so interceptRequest returns without
 * waiting for the chain. Failures inside that deferred run are caught and logged, not propagated.
 */
using System;

using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.interceptor;
using de.cyteren.com.rpc.client.interceptor;
using de.cyteren.com.rpc.annotation;

using org.apache.logging.log4j;

namespace de.cyteren.com.rpc.client.interceptor
{
    public class AsynchronousRequestInterceptor : RpcRequestInterceptor, OutgoingRequestInterceptor
    {
        private static Logger log = LogManager.getLogger(ikvm.runtime.Util.getClassFromTypeHandle(typeof(AsynchronousRequestInterceptor).TypeHandle));
        private AsynchronousExecutor executor;

        public static OutgoingRequestInterceptor createInterceptorForRequest(OutgoingRequest request)
        {
            bool asynchronous = getAsynchronousForMethod(request.getRpcInterface(), request.getRpcMethod());

            // Synchronous methods get the shared pass-through instance instead of a new object per
            // call.
            if (asynchronous == false)
                return NoOperationRequestInterceptor.INSTANCE;

            return new AsynchronousRequestInterceptor(request.getRpcClient().getAsynchronousExecutor());
        }

        private static bool getAsynchronousForMethod(java.lang.Class type, java.lang.reflect.Method method)
        {
            RpcAsynchronous asynchronousAnnotation = (RpcAsynchronous)ReflectionUtils.findRpcAnnotation(ikvm.runtime.Util.getClassFromTypeHandle(typeof(RpcAsynchronous).TypeHandle), type, method);
            // A missing annotation and one whose value is false both give false, so asynchronous
            // handling is opt-in.
            return asynchronousAnnotation != null && asynchronousAnnotation.value() == true;
        }

        private AsynchronousRequestInterceptor(AsynchronousExecutor executor)
        {
            this.executor = executor;
        }

        private static void assertReturnTypeIsVoid(RpcRequest request)
        {
            // Because the caller returns before the chain runs, no return value could reach it, so
            // any declared return type other than the primitive void is rejected.
            if (!(java.lang.Void.TYPE).Equals(request.getRpcMethod().getGenericReturnType()))
                throw new RpcException(RpcException.Codes.Client.RETURN_TYPE_INVALID, "The asynchronous procedure " + request.getRpcMethod().getName() + " of interface " + request.getRpcInterface().getName() + " must have a return type of void.");
        }

        public virtual void interceptRequest(OutgoingRequest request, RequestInterceptorChainLink interceptorChain)
        {
            // The check runs on the calling thread, so a wrongly declared method fails at once
            // rather than inside the executor.
            assertReturnTypeIsVoid(request);

            java.lang.Runnable runnable = new RunnableAnonymousInnerClassHelper(interceptorChain, request);
            // After this call the method returns at once; later interceptors and the send run
            // whenever the executor runs the task.
            executor.execute(runnable, request.getTargetTransportToken());
        }

        /// <summary>
        /// Captures the chain link and request so the deferred run continues the same chain that
        /// was paused here.
        /// </summary>
        private class RunnableAnonymousInnerClassHelper : java.lang.Runnable
        {
            private RequestInterceptorChainLink interceptorChain;
            private OutgoingRequest request;

            public RunnableAnonymousInnerClassHelper(RequestInterceptorChainLink interceptorChain, OutgoingRequest request)
            {
                this.interceptorChain = interceptorChain;
                this.request = request;
            }

            public void run()
            {
                processChainAsynchronously(interceptorChain, request);
            }
        }

        private static void processChainAsynchronously(RequestInterceptorChainLink interceptorChain, OutgoingRequest request)
        {
            try
            {
                // Continues with the interceptors after this one and the actual send.
                interceptorChain.processRequest();
            }
            catch (Exception rpce)
            {
                // The exception is logged at info level with only its message and then dropped, so
                // the original caller never sees it; the null check only changes the log text.
                if (request != null)
                {
                    log.info("processChainAsynchronously: Error during asynchronous RPC request(" + request.getTargetTransportToken() + "/" + request.getRpcMethodName() + ")." + rpce.Message);
                }
                else
                {
                    log.info("processChainAsynchronously: Error during asynchronous RPC request." + rpce.Message);
                }
            }
        }

        /// <summary>
        /// Casts to OutgoingRequest, so any other request type raises an InvalidCastException.
        /// </summary>
        public virtual void interceptRequest(RpcRequest request, RequestInterceptorChainLink interceptorChain)
        {
            interceptRequest((OutgoingRequest)request, interceptorChain);
        }
    }
}
