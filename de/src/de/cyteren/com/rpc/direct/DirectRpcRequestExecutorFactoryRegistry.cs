/*
 * Keeps one process-wide map from server name to request-executor factory, created once in the
 * static constructor and reached through getInstance. Registration is atomic through putIfAbsent,
 * so two concurrent registrations of one name cannot both succeed. Lookup and unregister throw
 * RpcException when the name is not mapped as expected. ConcurrentHashMap rejects null keys and
 * values, so a null name or factory fails with NullPointerException rather than an RpcException.
 */
using IKVM.Attributes;
using java.lang;
using System;

namespace de.cyteren.com.rpc.direct {
    internal class DirectRpcRequestExecutorFactoryRegistry : java.lang.Object {
        /// <summary>
        /// Assigned once by the static constructor, so getInstance never returns null.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static DirectRpcRequestExecutorFactoryRegistry singletonInstance;

        /// <summary>
        /// Thread-safe map keyed by server name, with at most one factory per name.
        /// </summary>
        [Signature("Ljava/util/concurrent/ConcurrentMap<Ljava/lang/String;Lde/cyteren/com/rpc/server/RequestExecutorFactory<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;>;")]
        private java.util.concurrent.ConcurrentMap serverNameToExecutor;

        [LineNumberTable(new byte[] { 159, 164, 232, 73 })]
        internal DirectRpcRequestExecutorFactoryRegistry() {
            this.serverNameToExecutor = new java.util.concurrent.ConcurrentHashMap();
        }

        internal static DirectRpcRequestExecutorFactoryRegistry getInstance() {
            return DirectRpcRequestExecutorFactoryRegistry.singletonInstance;
        }

        /// <summary>
        /// putIfAbsent returns the value already mapped, or null if the name was free. For example,
        /// registering "calc" twice throws on the second call, and the first factory stays mapped
        /// while the new one is not stored.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 177, 179, 99, 191, 21 })]
        [Throws("de.cyteren.com.rpc.RpcException")]
        [Signature("(Lde/cyteren/com/rpc/server/RequestExecutorFactory<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;Ljava/lang/String;)V")]
        internal virtual void registerExecutorFactoryWithName(de.cyteren.com.rpc.server.RequestExecutorFactory factory, string serverName) {
            de.cyteren.com.rpc.server.RequestExecutorFactory existing = (de.cyteren.com.rpc.server.RequestExecutorFactory)(object)this.serverNameToExecutor.putIfAbsent(serverName, factory);
            if (existing != null) {
                int errorCode = 202;
                string msg = new StringBuilder().append("A server with the name ").append(serverName).append(" is already registered.").toString();
                throw new de.cyteren.com.rpc.RpcException(errorCode, msg);
            }
        }

        /// <summary>
        /// Map.get returns null for an unknown name, which is turned into an RpcException carrying
        /// the client-side not-registered code.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 188, 146, 99, 223, 21 })]
        [Throws("de.cyteren.com.rpc.RpcException")]
        [Signature("(Ljava/lang/String;)Lde/cyteren/com/rpc/server/RequestExecutorFactory<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
        internal virtual de.cyteren.com.rpc.server.RequestExecutorFactory lookupExecutorFactoryWithName(string serverName) {
            de.cyteren.com.rpc.server.RequestExecutorFactory factory = (de.cyteren.com.rpc.server.RequestExecutorFactory)(object)((java.util.Map)this.serverNameToExecutor).get(serverName);
            if (factory == null) {
                string msg = new StringBuilder().append("A server with the name ").append(serverName).append(" is not available.").toString();
                throw new de.cyteren.com.rpc.RpcException(de.cyteren.com.rpc.RpcException.Codes.Client.DIRECT_SERVER_NOT_REGISTERED, msg);
            }
            return factory;
        }

        /// <summary>
        /// The two-argument remove succeeds only if the name is currently mapped to this exact
        /// factory by equals. If another factory holds the name, nothing is removed and the method
        /// throws.
        /// </summary>
        [LineNumberTable(new byte[] { 8, 142, 99, 191, 21 })]
        [Throws("de.cyteren.com.rpc.RpcException")]
        [Signature("(Lde/cyteren/com/rpc/server/RequestExecutorFactory<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;Ljava/lang/String;)V")]
        internal virtual void unregisterExecutorFactoryWithName(de.cyteren.com.rpc.server.RequestExecutorFactory factory, string serverName) {
            bool removed = this.serverNameToExecutor.remove(serverName, factory);
            if (!removed) {
                string msg = new StringBuilder().append("A server with the name ").append(serverName).append(" has not been registered.").toString();
                throw new de.cyteren.com.rpc.RpcException(de.cyteren.com.rpc.RpcException.Codes.Server.DIRECT_SERVER_NOT_REGISTERED, msg);
            }
        }

        /// <summary>
        /// Runs before the first use of the class, which makes the instance available without
        /// locking.
        /// </summary>
        [LineNumberTable(24)]
        static DirectRpcRequestExecutorFactoryRegistry() {
            DirectRpcRequestExecutorFactoryRegistry.singletonInstance = new DirectRpcRequestExecutorFactoryRegistry();
        }
    }
}
