/*
 * Receives a proxy for an RPC interface. getProxyType names the interface class, and setProxy
 * takes an instance of it.
 */
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.server;
using java.lang;
using IKVM.Attributes;

namespace de.cyteren.com.rpc.services
{
    [Signature("<RpcInterface:Ljava/lang/Object;>Ljava/lang/Object;")]
    public interface RpcAgent
    {
        [Signature("()Ljava/lang/Class<TRpcInterface;>;")]
        Class getProxyType();
        /// <summary>
        /// Takes an RpcInterface instance.
        /// </summary>
        [Signature("(TRpcInterface;)V")]
        void setProxy(object proxy);
    }
}
