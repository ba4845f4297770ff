/*
 * Runs one RPC call on the server. It resolves the method by name, wraps the call in an
 * IncomingRequest, and builds an interceptor chain that ends in an IncomingRequestProcessor. It
 * runs the chain and returns the value stored on the request. execute fills the per-call fields in
 * a fixed order: createRequest sets serverMethod and request, prepareRequestInterceptorChain then
 * uses both to build interceptorChain, and only then is the chain run. Because those fields hold
 * the state of a call, an instance carries one call at a time. The registry and the auth token
 * converter come from setters and are read during each execute.
 */
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.common.interceptor;
using de.cyteren.com.rpc.server.interceptor;
using IKVM.Attributes;
using IKVM.Runtime;
using org.apache.commons.lang3;

namespace de.cyteren.com.rpc.server
{
    [Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;Lde/cyteren/com/rpc/server/RequestExecutor<TTransportToken;>;")]
    public class RequestExecutorImpl : java.lang.Object, RequestExecutor
    {
        /// <summary>
        /// Created once in the static constructor and shared by all executors. It is always the
        /// first entry in each request's interceptor list.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        [Signature("Lde/cyteren/com/rpc/server/interceptor/IncomingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
        private static IncomingRequestInterceptor loggingRequestInterceptor;

        [Signature("Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<+Lde/cyteren/com/rpc/common/RpcTransportToken;+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
        private RpcAuthTokenConverter authTokenConverter;

        private RpcObjectRegistry serverObjectRegistry;

        /// <summary>
        /// Written by determineServerMethod. After that method returns normally, this field is
        /// non-null.
        /// </summary>
        protected internal RpcMethod serverMethod;

        [Signature("Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChain<*>;")]
        private RequestInterceptorChain interceptorChain;

        [Signature("Lde/cyteren/com/rpc/server/IncomingRequest<TTransportToken;>;")]
        private IncomingRequest request;

        protected internal object returnValue;

        public static void EnsureInitialized()
        {
        }

        [Throws("de.cyteren.com.rpc.RpcException")]
        [Signature("(Ljava/lang/String;[Ljava/lang/Object;TTransportToken;)V")]
        [LineNumberTable(new byte[]
        {
            15, 127, 16, 146, 135, 125, 113
        })]
        private void createRequest(string rpcMethodName, object[] parameters, RpcTransportToken sourceTransportToken)
        {
            // Validate.notEmpty rejects both a null and an empty name. Bad input fails before any
            // registry lookup.
            Validate.notEmpty(java.lang.CharSequence.Cast(rpcMethodName), "rpcMethodName=empty", new object[0]);
            Validate.notNull((object) sourceTransportToken, "sourceTransportToken=null", new object[0]);
            // Sets serverMethod or throws. The request below is built from the resolved method, so
            // this must come first.
            this.determineServerMethod(rpcMethodName);
            // Parameters are passed on without checks. The request carries the method's own name,
            // interface and Java method together with the caller's transport token.
            this.request = new IncomingRequest(this.serverMethod.getName(), this.serverMethod.getRpcInterface(),
                this.serverMethod.getMethod(), parameters, sourceTransportToken);
        }

        [Throws("de.cyteren.com.rpc.RpcException")]
        [LineNumberTable(new byte[] {41, 125, 111})]
        private void prepareRequestInterceptorChain()
        {
            RequestInterceptorChain.TouchStatics();
            IncomingRequest incomingRequest = this.request;
            // Empty call that makes IncomingRequestProcessor's static initialisation, and so its
            // logger, happen before construction.
            IncomingRequestProcessor.EnsureInitialized();
            // Bound to the method resolved in createRequest. Running this before createRequest
            // would pass a stale or null method.
            IncomingRequestProcessor requestProcessor = new IncomingRequestProcessor(this.serverMethod);
            java.util.List preparedRequestInterceptors = this.prepareRequestInterceptors();
            this.interceptorChain = new RequestInterceptorChain(incomingRequest, requestProcessor,
                preparedRequestInterceptors);
        }

        [Throws("de.cyteren.com.rpc.RpcException")]
        [LineNumberTable(new byte[]
        {
            25, 135, 104, 146, 104, 145, 104, 191, 7
        })]
        private void determineServerMethod(string rpcMethodName)
        {
            // Cleared first, so a method from an earlier call on this instance cannot survive a
            // failed lookup.
            this.serverMethod = (RpcMethod) null;
            RpcObjectRegistry objectRegistry = this.serverObjectRegistry;
            // Lookup order: the configured registry if one is set, then DEFAULT_REGISTRY. For
            // example, a name found only in the default registry still resolves, and a name found
            // in both resolves to the configured registry's method.
            if (objectRegistry != null)
            {
                this.serverMethod = objectRegistry.lookupRpcMethod(rpcMethodName);
            }

            RpcMethod serverMethod = this.serverMethod;
            if (serverMethod == null)
            {
                serverMethod = RpcObjectRegistry.DEFAULT_REGISTRY.lookupRpcMethod(rpcMethodName);
            }

            this.serverMethod = serverMethod;
            RpcMethod rpcMethod = this.serverMethod;
            // Neither registry knows the name, so the call ends with an RpcException carrying code
            // 2 and the name in its message.
            if (rpcMethod == null)
            {
                int num = 2;
                string message = new java.lang.StringBuilder().append("No processor found for the identifier ")
                    .append(rpcMethodName).toString();
                throw new RpcException(num, message);
            }
        }

        [Throws("de.cyteren.com.rpc.RpcException")]
        [Signature("()Ljava/util/List<Lde/cyteren/com/rpc/server/interceptor/IncomingRequestInterceptor<*>;>;")]
        [LineNumberTable(new byte[]
        {
            46, 102, 108, 159, 3, 109, 37, 139
        })]
        protected internal virtual java.util.List prepareRequestInterceptors()
        {
            // A fresh list per request, with three entries in this order: logging, authentication,
            // value translation.
            java.util.ArrayList objectListList = new java.util.ArrayList();
            ((java.util.List) objectListList).add((object) RequestExecutorImpl.loggingRequestInterceptor);
            AuthenticationRequestInterceptor.EnsureInitialized();
            // Uses the method's effective auth type (the method's own type, or else its object's).
            // The converter is passed as currently set, including null if setAuthTokenConverter
            // was never called.
            AuthenticationRequestInterceptor authenticationRequestInterceptor =
                new AuthenticationRequestInterceptor((java.lang.Class) this.serverMethod.getRequiredAuthType(),
                    this.authTokenConverter);
            ((java.util.List) objectListList).add((object) authenticationRequestInterceptor);
            IncomingRequest request = this.request;
            // Built for this specific request using the resolved method's file translator, so it
            // depends on both createRequest and determineServerMethod having run.
            IncomingRequestInterceptor translationRequestInterceptor =
                ValueTranslationRequestInterceptor.createInterceptorForRequest(request,
                    this.serverMethod.getFileTranslator());
            ((java.util.List) objectListList).add((object) translationRequestInterceptor);
            return (java.util.List) objectListList;
        }

        [LineNumberTable(31)]
        public RequestExecutorImpl()
        {
        }

        [Throws("de.cyteren.com.rpc.RpcException")]
        [Signature("(Ljava/lang/String;[Ljava/lang/Object;TTransportToken;)Ljava/lang/Object;")]
        [LineNumberTable(new byte[]
        {
            4, 137, 134, 139
        })]
        public object execute(string rpcMethodName, object[] parameters, RpcTransportToken sourceTransportToken)
        {
            // The three steps must run in this order, because each step reads fields written by
            // the step before it.
            this.createRequest(rpcMethodName, parameters, sourceTransportToken);
            this.prepareRequestInterceptorChain();
            this.interceptorChain.processRequest();
            // The processor stores the procedure's result on the request only when the call
            // succeeded. Failures reach this point as RpcException and skip the return.
            return this.request.getReturnValue();
        }

        public virtual void setServerObjectRegistry(RpcObjectRegistry serverObjectRegistry)
        {
            this.serverObjectRegistry = serverObjectRegistry;
        }

        [Signature("(Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<+Lde/cyteren/com/rpc/common/RpcTransportToken;+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)V")]
        public virtual void setAuthTokenConverter(RpcAuthTokenConverter authTokenConverter)
        {
            this.authTokenConverter = authTokenConverter;
        }

        [LineNumberTable(new byte[]
        {
            76, 104, 135
        })]
        public virtual RpcException convertExceptionToRpcException(java.lang.Exception e)
        {
            // An RpcException is returned as the same object. Any other exception is wrapped as
            // SERVER_ERROR with the original kept as its cause.
            RpcException rpcException = (object) e as RpcException;
            if (rpcException != null)
            {
                return rpcException;
            }

            return new RpcException(RpcException.Codes.Server.SERVER_ERROR, "An unexpected error has occurred in the code of the RPC server.",
                (System.Exception) e);
        }

        [LineNumberTable(33)]
        static RequestExecutorImpl()
        {
            // Runs once per type, before any executor builds its interceptor list.
            RequestExecutorImpl.loggingRequestInterceptor =
                (IncomingRequestInterceptor) new LoggingRequestInterceptor();
        }
    }
}
