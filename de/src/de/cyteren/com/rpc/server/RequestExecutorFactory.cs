/*
 * Factory for request executors, generic over a transport token type that must extend
 * RpcTransportToken.
 */
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;
using java.lang.reflect;
using java.util;

namespace de.cyteren.com.rpc.server
{
    [Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;")]
    public interface RequestExecutorFactory
    {
        /// <summary>
        /// Returns an executor typed to the same TransportToken as the factory.
        /// </summary>
        [Signature("()Lde/cyteren/com/rpc/server/RequestExecutor<TTransportToken;>;")]
        RequestExecutor createRpcRequestExecutor();
    }
}
