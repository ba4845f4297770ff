/*
 * Builds dynamic proxies and agents for remote service interfaces. The server credential comes
 * from an explicit transport token, from an auth token passed through a converter registered for
 * its class, or from client-wide defaults. Each proxy's invocation handler is an RpcRequestCaller
 * that reports to one listener shared by the whole client. That listener adds requests to a set
 * when they are created and removes them when they return or fail, so waitForPendingRequests can
 * block until the set is empty. Subclasses supply the request processor, which each caller reaches
 * through a small factory adapter.
 */
using org.apache.commons.lang3;

using de.cyteren.com.rpc.client.interceptor;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.services;

namespace de.cyteren.com.rpc.client
{
    public abstract class RpcClientBase : java.lang.Object, RpcClient
    {

        /// <summary>
        /// Created once per client and only handed out by getAsynchronousExecutor; nothing else in
        /// this class uses it.
        /// </summary>
        private readonly AsynchronousExecutor asynchronousExecutor = new AsynchronousExecutor();

        /// <summary>
        /// Called through ProcessorFactoryAdapter whenever a request caller asks its factory for a
        /// processor.
        /// </summary>
        protected internal abstract OutgoingRequestProcessor createOutgoingRequestProcessor();

        /// <summary>
        /// Keys are the types reported by getAuthType at registration, but lookups use the token's
        /// exact runtime class. A token whose class is a subtype of a registered type therefore
        /// finds no converter.
        /// </summary>
        private readonly java.util.Map _converter = new java.util.HashMap();
        /// <summary>
        /// Ordered newest first, because addRpcRequestInterceptor inserts at index 0.
        /// </summary>
        private readonly java.util.List requestInterceptors = new java.util.ArrayList();

        /// <summary>
        /// Either set directly or filled lazily by getDefaultServerTransportToken from
        /// createDefaultServerTransportToken.
        /// </summary>
        private RpcTransportToken _defaultServerTransportToken;
        private RpcAuthToken _defaultServerAuthToken;

        private RpcExceptionConverter exceptionConverter;

        /// <summary>
        /// Holds requests that have been created but have not yet returned or failed. It is also
        /// the monitor used for wait and notifyAll.
        /// </summary>
        private readonly java.util.Set currentRequests = new java.util.HashSet();

        /// <summary>
        /// Created once in the constructor and subscribed to every request caller, so all proxies
        /// of this client feed the same pending set.
        /// </summary>
        private readonly RpcRequestCaller.OutgoingRequestEventListener requestCallerEventListener;

        public RpcClientBase()
        {
            requestCallerEventListener = new RequestEventBridge(this);
        }

        /// <summary>
        /// Waiters are woken only when the set becomes empty, not on every removal.
        /// </summary>
        private void removeRequest(OutgoingRequest outgoingRequest)
        {
            lock (currentRequests)
            {
                currentRequests.remove(outgoingRequest);

                if (currentRequests.isEmpty())
                {
                    java.lang.Object.instancehelper_notifyAll(currentRequests);
                }
            }
        }

        private void addRequest(OutgoingRequest outgoingRequest)
        {
            lock (currentRequests)
            {
                currentRequests.add(outgoingRequest);
            }
        }

        #region -- Transport Token --------------------------------------------

        /// <summary>
        /// The base version returns null. A null is never cached, so creation is retried on each
        /// call, and the parameterless createRpcProxy throws unless a default auth token is set.
        /// </summary>
        protected internal virtual RpcTransportToken createDefaultServerTransportToken()
        {
            return null;
        }

        #endregion

        #region -- RPC --------------------------------------------------------

        /// <summary>
        /// Each proxy gets its own adapter, which holds only a reference back to this client.
        /// </summary>
        private OutgoingRequestProcessorFactory getRequestProcessorFactory()
        {
            return ProcessorFactoryAdapter.Create(this);
        }

        /// <summary>
        /// A non-interface type raises IllegalArgumentException before the try block, so it is not
        /// wrapped. Any failure inside the try, including the RpcRequestCaller constructor, becomes
        /// PROXY_CREATION_FAILED.
        /// </summary>
        private object createRpcProxy(string serviceName, java.lang.Class rpcInterface, RpcTransportToken serverTransportToken)
        {
            if (!rpcInterface.isInterface())
            {
                throw new java.lang.IllegalArgumentException(rpcInterface.getName() + " is not an interface!");
            }

            try
            {
                java.lang.ClassLoader classLoader = rpcInterface.getClassLoader();
                // Interfaces loaded by the bootstrap loader report a null class loader, so the
                // thread's context loader is used instead.
                if (classLoader == null)
                {
                    classLoader = java.lang.Thread.currentThread().getContextClassLoader();
                }

                RpcRequestCaller requestCaller =
                    new RpcRequestCaller(this, serviceName, serverTransportToken, getRequestProcessorFactory(), rpcInterface);
                // Subscription happens before the proxy is returned, so even the first call made
                // through it is tracked as pending.
                requestCaller.subscribeEvents(requestCallerEventListener);

                object proxy = java.lang.reflect.Proxy.newProxyInstance(classLoader, new java.lang.Class[] { rpcInterface }, (java.lang.reflect.InvocationHandler)requestCaller);
                return proxy;
            }
            catch (java.lang.Exception e)
            {
                throw new RpcException(RpcException.Codes.Client.PROXY_CREATION_FAILED, "Could not create proxy Instance for interface " + rpcInterface.getName(), e);
            }
        }

        /// <summary>
        /// Three distinct failure codes apply. A converter that throws gives
        /// AUTH_CONVERTER_EXCEPTION, no converter for the exact class gives AUTH_CONVERTER_MISSING,
        /// and a null result gives AUTH_UNKNOWN.
        /// </summary>
        private RpcTransportToken convertAuthToken(RpcAuthToken authToken)
        {
            RpcAuthTokenConverter converter = (RpcAuthTokenConverter)_converter.get(java.lang.Object.instancehelper_getClass(authToken));
            RpcTransportToken serverTransportToken;
            if (converter != null)
            {
                try
                {
                    serverTransportToken = converter.convert(authToken);
                }
                catch (java.lang.Exception e)
                {
                    throw new RpcException(RpcException.Codes.Client.AUTH_CONVERTER_EXCEPTION, "The registered auth token converter threw an exception during execution.", e);
                }
            }
            else
            {
                throw new RpcException(RpcException.Codes.Client.AUTH_CONVERTER_MISSING, "Auth token converter not registered for the server auth token type "
                                           + java.lang.Object.instancehelper_getClass(authToken).getCanonicalName());
            }

            if (serverTransportToken == null)
            {
                throw new RpcException(RpcException.Codes.Client.AUTH_UNKNOWN, "The registered auth token converter did not convert the server auth token.");
            }

            return serverTransportToken;
        }

        /// <summary>
        /// Checks the field once without the lock, then again under the lock on this, so concurrent
        /// first callers create the default token once. A null result leaves the field empty, and
        /// the next call creates it again.
        /// </summary>
        public virtual RpcTransportToken getDefaultServerTransportToken()
        {
            if (_defaultServerTransportToken == null)
            {
                lock (this)
                {
                    if (_defaultServerTransportToken == null)
                    {
                        _defaultServerTransportToken = createDefaultServerTransportToken();
                    }
                }
            }

            return _defaultServerTransportToken;
        }

        public virtual object createRpcProxy(java.lang.Class rpcInterface, RpcTransportToken serverTransportToken)
        {
            // Validate.notNull throws NullPointerException with the given message. The private
            // overload is then called with a null service name.
            Validate.notNull((object)rpcInterface, "rpcInterface=null", new object[0]);
            Validate.notNull((object)serverTransportToken, "serverTransportToken=null", new object[0]);
            return createRpcProxy(null, rpcInterface, serverTransportToken);
        }

        public virtual object createRpcProxy(java.lang.Class rpcInterface, RpcAuthToken serverAuthToken)
        {
            Validate.notNull((object)rpcInterface, "rpcInterface=null", new object[0]);
            Validate.notNull((object)serverAuthToken, "serverAuthToken=null", new object[0]);
            // Conversion errors surface as RpcException before any proxy is built.
            RpcTransportToken serverTransportToken = convertAuthToken(serverAuthToken);
            return createRpcProxy(rpcInterface, serverTransportToken);
        }

        /// <summary>
        /// The agent class needs a no-argument constructor. The agent's getProxyType decides which
        /// interface is proxied, and the service name is passed on, unlike in the public proxy
        /// overloads.
        /// </summary>
        public virtual RpcAgent createRpcAgent(string serviceName, java.lang.Class agentClass, RpcTransportToken serverTransportToken)
        {
            Validate.notNull((object)agentClass, "agent must not be null", new object[0]);
            Validate.notNull((object)serverTransportToken, "serverTransportToken=null", new object[0]);

            RpcAgent agent = null;
            try
            {
                agent = (RpcAgent)agentClass.getDeclaredConstructor(new java.lang.Class[0]).newInstance(new object[0]);
            }
            catch (java.lang.Exception e)
            {
                throw new RpcException(RpcException.Codes.Client.AGENT_CREATION_FAILED, "Cannot instantiate agent", e);
            }

            object proxy = createRpcProxy(serviceName, agent.getProxyType(), serverTransportToken);
            // The proxy is set only after it has been built successfully. If creation fails, the
            // agent instance is discarded along with the exception.
            agent.setProxy(proxy);

            return agent;
        }

        public virtual RpcAgent createRpcAgent(string serviceName, java.lang.Class agentClass, RpcAuthToken serverAuthToken)
        {
            Validate.notNull((object)agentClass, "agentClass=null", new object[0]);
            Validate.notNull((object)serverAuthToken, "serverAuthToken=null", new object[0]);

            RpcTransportToken serverTransportToken = convertAuthToken(serverAuthToken);
            return createRpcAgent(serviceName, agentClass, serverTransportToken);
        }

        /// <summary>
        /// Replaces any lazily created token. Setting null makes the next
        /// getDefaultServerTransportToken call try createDefaultServerTransportToken again.
        /// </summary>
        public virtual void setDefaultServerTransportToken(RpcTransportToken defaultServerTransportToken)
        {
            this._defaultServerTransportToken = defaultServerTransportToken;
        }

        public virtual RpcAuthToken getDefaultServerAuthToken()
        {
            return _defaultServerAuthToken;
        }

        public virtual void setDefaultServerAuthToken(RpcAuthToken defaultServerAuthToken)
        {
            this._defaultServerAuthToken = defaultServerAuthToken;
        }

        /// <summary>
        /// A second converter for the same type replaces the first.
        /// </summary>
        public virtual void registerAuthTokenConverter(RpcAuthTokenConverter converter)
        {
            _converter.put(converter.getAuthType(), converter);
        }

        /// <summary>
        /// Removes whatever converter is stored for that type, even if a different instance was
        /// registered.
        /// </summary>
        public virtual void unregisterAuthTokenConverter(RpcAuthTokenConverter converter)
        {
            _converter.remove(converter.getAuthType());
        }

        /// <summary>
        /// A default auth token takes precedence over the transport token. If both are set and no
        /// converter matches the auth token, this throws rather than falling back.
        /// </summary>
        public virtual object createRpcProxy(java.lang.Class rpcInterface)
        {
            if (_defaultServerAuthToken != null)
            {
                return createRpcProxy(rpcInterface, _defaultServerAuthToken);
            }
            else
            {
                RpcTransportToken transportToken = getDefaultServerTransportToken();
                if (transportToken != null)
                {
                    return createRpcProxy(rpcInterface, transportToken);
                }
                else
                {
                    throw new RpcException(RpcException.Codes.Client.DEFAULT_SERVER_TOKEN_MISSING, "No defaultServerAuthToken or no defaultServerTransportToken have been set.");
                }
            }
        }

        /// <summary>
        /// Uses the same precedence and the same failure as the parameterless createRpcProxy.
        /// </summary>
        public virtual RpcAgent createRpcAgent(string serviceName, java.lang.Class agentClass)
        {
            if (_defaultServerAuthToken != null)
            {
                return createRpcAgent(serviceName, agentClass, _defaultServerAuthToken);
            }
            else
            {
                RpcTransportToken transportToken = getDefaultServerTransportToken();
                if (transportToken != null)
                {
                    return createRpcAgent(serviceName, agentClass, transportToken);
                }
                else
                {
                    throw new RpcException(RpcException.Codes.Client.DEFAULT_SERVER_TOKEN_MISSING, "No defaultServerAuthToken or no defaultServerTransportToken have been set.");
                }
            }
        }

        public virtual void addRpcRequestInterceptor(OutgoingRequestInterceptor interceptor)
        {
            // Duplicates, judged by equals, are ignored. Adding A and then B gives the order [B,
            // A].
            if (!requestInterceptors.contains(interceptor))
            {
                requestInterceptors.add(0, interceptor);
            }
        }

        public virtual void removeRpcRequestInterceptor(OutgoingRequestInterceptor interceptor)
        {
            requestInterceptors.remove(interceptor);
        }

        public virtual java.util.List getRequestInterceptors()
        {
            // Returns the live list, so a caller's changes to it also change the client's
            // interceptors.
            return requestInterceptors;
        }

        public virtual RpcExceptionConverter getExceptionConverter()
        {
            return exceptionConverter;
        }

        public virtual void setExceptionConverter(RpcExceptionConverter exceptionConverter)
        {
            this.exceptionConverter = exceptionConverter;
        }

        #endregion

        public virtual void waitForPendingRequests()
        {
            lock (currentRequests)
            {
                // Loops because a wakeup does not guarantee emptiness: another request may have
                // been created before this thread got the lock back.
                while (!currentRequests.isEmpty())
                {
                    java.lang.Object.instancehelper_wait(currentRequests);
                }
            }
        }

        /// <summary>
        /// Waits at most once and returns after the timeout or the first wakeup, without rechecking
        /// the set. Following Object.wait, 0 means no time limit and a negative value throws.
        /// </summary>
        public virtual void waitForPendingRequests(long millis)
        {
            lock (currentRequests)
            {
                if (!currentRequests.isEmpty())
                {
                    java.lang.Object.instancehelper_wait(currentRequests, millis);
                }
            }
        }

        public virtual AsynchronousExecutor getAsynchronousExecutor()
        {
            return asynchronousExecutor;
        }

        /// <summary>
        /// A request counts as pending from requestCreated until requestReturned or requestError.
        /// The other two events leave the set unchanged.
        /// </summary>
        internal class RequestEventBridge : java.lang.Object, RpcRequestCaller.OutgoingRequestEventListener
        {
            internal readonly RpcClientBase Client;

            internal RequestEventBridge(RpcClientBase client)
            {
                Client = client;
            }

            public virtual void requestCreated(OutgoingRequest request)
            {
                Client.addRequest(request);
            }

            public virtual void requestSending(OutgoingRequest request)
            {
            }

            public virtual void requestReturned(OutgoingRequest request)
            {
                Client.removeRequest(request);
            }

            public virtual void requestError(OutgoingRequest request)
            {
                Client.removeRequest(request);
            }

            /// <summary>
            /// Removal does not happen here, so a request that never reports returned or error
            /// stays in the set and keeps waitForPendingRequests blocked.
            /// </summary>
            public virtual void requestFinished(OutgoingRequest request)
            {
            }
        }

        /// <summary>
        /// Exposes the client's protected createOutgoingRequestProcessor as the factory that
        /// RpcRequestCaller expects.
        /// </summary>
        private sealed class ProcessorFactoryAdapter : OutgoingRequestProcessorFactory
        {
            private readonly RpcClientBase client;

            internal ProcessorFactoryAdapter(RpcClientBase client)
            {
                this.client = client;
            }

            internal static OutgoingRequestProcessorFactory Create(RpcClientBase client)
            {
                return new ProcessorFactoryAdapter(client);
            }

            public OutgoingRequestProcessor createOutgoingRequestProcessor()
            {
                return client.createOutgoingRequestProcessor();
            }
        }
    }
}
