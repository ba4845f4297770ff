/*
 * Declares a server that in-process clients find by its name. While it runs, it keeps one executor
 * factory entered under serverName in DirectRpcRequestExecutorFactoryRegistry: startupImpl adds
 * the entry and shutdownImpl takes it out. Each executor the factory creates is a fresh
 * RequestExecutorImpl that holds this server's processor registry and auth token converter as they
 * are at that moment.
 */
namespace de.cyteren.com.rpc.direct
{
	using global::System;
	using global::System.ComponentModel;
	using global::System.Runtime.CompilerServices;
	using global::IKVM.Attributes;
	using global::IKVM.Runtime;
	using global::de.cyteren.com.rpc;
	using global::de.cyteren.com.rpc.common;
	using global::de.cyteren.com.rpc.common.authentication;
	using global::de.cyteren.com.rpc.server;

    [SignatureAttribute ( "Lde/cyteren/com/rpc/server/RpcServerBase<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;" )]
    public partial class DirectRpcServer : RpcServerBase
    {
        // The name under which the server is registered for direct clients while it runs.
        private string serverName;

        // One factory per server object; it is registered under serverName from startupImpl
        // onward and removed again in shutdownImpl.
        private DirectRpcRequestExecutorFactory requestExecutorFactory;

        /// <summary>
        /// Empty; static setup happens in the static constructor.
        /// </summary>
        [SpecialName]
        public static void InitializeStatics()
        {
        }

        /// <summary>
        /// Only constructs the server; it is not registered until startupImpl runs.
        /// </summary>
        [LineNumberTableAttribute(45)]
        public static DirectRpcServer createWithServerName(string serverName)
        {
            return new DirectRpcServer(serverName);
        }

        /// <summary>
        /// Static accessor the nested factory uses to read the inherited processorRegistry of the
        /// given server.
        /// </summary>
        [LineNumberTableAttribute(22), Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        internal static RpcObjectRegistry GetProcessorRegistry(DirectRpcServer server)
        {
            RpcObjectRegistry result = server.processorRegistry;
            return result;
        }

        /// <summary>
        /// Returns the current value of the inherited authTokenConverter of the given server, for
        /// the nested factory.
        /// </summary>
        [Modifiers(Modifiers.Static | Modifiers.Synthetic), LineNumberTable(22)]
        internal static RpcAuthTokenConverter GetAuthTokenConverter(DirectRpcServer server)
        {
            return server.authTokenConverter;
        }

        /// <summary>
        /// Looks up the registry singleton on every call and enters this server's factory under its
        /// name; a registry error comes back as RpcException.
        /// </summary>
        [ThrowsAttribute("de.cyteren.com.rpc.RpcException")]
        [LineNumberTable(new byte[] { 11, 134, 116 })]
        private void registerRequestExecutorFactory()
        {
            DirectRpcRequestExecutorFactoryRegistry directRpcRequestExecutorFactoryRegistry = DirectRpcRequestExecutorFactoryRegistry.getInstance();
            directRpcRequestExecutorFactoryRegistry.registerExecutorFactoryWithName(requestExecutorFactory, serverName);
        }

        /// <summary>
        /// The factory is built before serverName is set, which works because the factory only
        /// keeps a reference to this server; the name is not validated.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 190, 232, 56, 237, 73, 103 })]
        private DirectRpcServer(string name) : base()
        {
            requestExecutorFactory = new DirectRpcRequestExecutorFactory(this, null);
            serverName = name;
        }

        /// <summary>
        /// Removes the pair added by registerRequestExecutorFactory, giving the registry the same
        /// factory object and name.
        /// </summary>
        [LineNumberTable(new byte[] {
        25, 134, 116
    })]
        [ThrowsAttribute("de.cyteren.com.rpc.RpcException")]
        private void unregisterRequestExecutorFactory()
        {
            DirectRpcRequestExecutorFactoryRegistry directRpcRequestExecutorFactoryRegistry = DirectRpcRequestExecutorFactoryRegistry.getInstance();
            directRpcRequestExecutorFactoryRegistry.unregisterExecutorFactoryWithName(requestExecutorFactory, serverName);
        }

        /// <summary>
        /// Returns a new token on each call, holding only the name, so two calls give separate
        /// tokens for the same address.
        /// </summary>
        [LineNumberTable(85)]
        public override DirectTransportToken getServerAddress()
        {
            return new DirectTransportToken(serverName);
        }

        /// <summary>
        /// The only startup work is the registry entry.
        /// </summary>
        [LineNumberTable(new byte[] { 7, 104 })]
        [ThrowsAttribute("de.cyteren.com.rpc.RpcException")]
        protected internal override void startupImpl()
        {
            registerRequestExecutorFactory();
        }

        /// <summary>
        /// The only shutdown work is removing that entry.
        /// </summary>
        [LineNumberTable(new byte[] { 21, 104 })]
        [ThrowsAttribute("de.cyteren.com.rpc.RpcException")]
        protected internal override void shutdownImpl()
        {
            unregisterRequestExecutorFactory();
        }

        /// <summary>
        /// Exposes getServerAddress through the untyped RpcTransportToken return type.
        /// </summary>
        [LineNumberTable(22), EditorBrowsable(EditorBrowsableState.Never), Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
        public virtual RpcTransportToken GetTransportToken()
        {
            return getServerAddress();
        }

        /// <summary>
        /// Runs the static initialisation of RpcServerBase before this class's statics are used.
        /// </summary>
        [HideFromJava]
        static DirectRpcServer()
        {
            RpcServerBase.__clinit();
        }

        // Nested Types

        [SpecialName]
        [InnerClass(null, Modifiers.Static | Modifiers.Synthetic)]
        [EnclosingMethodAttribute(null, null, null)]
        [Modifiers(Modifiers.Synthetic | Modifiers.Super)]
        internal class RpcServerPlaceholder : global::java.lang.Object
        {
            /// <summary>
            /// Appears only as a parameter type of a factory constructor; the server passes null
            /// for it.
            /// </summary>
            internal RpcServerPlaceholder()
            {
            }
        }

        [InnerClass(null, Modifiers.Private)]
        [SignatureAttribute("Ljava/lang/Object;Lde/cyteren/com/rpc/server/RequestExecutorFactory<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
        internal partial class DirectRpcRequestExecutorFactory : global::java.lang.Object, RequestExecutorFactory
        {
            /// <summary>
            /// Fixed at construction; every executor takes its registry and converter from this
            /// server.
            /// </summary>
            private readonly DirectRpcServer owner;

            [MethodParameters(new Modifiers[] { Modifiers.Final | Modifiers.Synthetic })]
            [LineNumberTable(30)]
            private DirectRpcRequestExecutorFactory(DirectRpcServer server)
            {
                this.owner = server;
            }

            /// <summary>
            /// Builds a new executor on each call and hands it the registry and converter current
            /// at that moment; nothing is cached.
            /// </summary>
            [LineNumberTable(new byte[] { 159, 175, 102, 113, 113 })]
            [Signature("()Lde/cyteren/com/rpc/server/RequestExecutor<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
            public virtual RequestExecutor createRpcRequestExecutor()
            {
                RequestExecutorImpl requestExecutorImpl = new RequestExecutorImpl();
                requestExecutorImpl.setServerObjectRegistry(DirectRpcServer.GetProcessorRegistry(this.owner));
                requestExecutorImpl.setAuthTokenConverter(DirectRpcServer.GetAuthTokenConverter(this.owner));
                return requestExecutorImpl;
            }

            /// <summary>
            /// Delegates to the private constructor and ignores the placeholder, which callers pass
            /// as null.
            /// </summary>
            [Modifiers(Modifiers.Synthetic), LineNumberTable(30)]
            internal DirectRpcRequestExecutorFactory(DirectRpcServer server, RpcServerPlaceholder placeholder) : this(server)
            {
            }
        }
    }
}
