/*
 * Contract for an RPC server that is generic over its transport token. It holds an object
 * registry. It can turn authentication on with a converter from transport tokens to auth tokens,
 * or turn it off again. It is started and stopped through startup and shutdown, or run through
 * runAndWait or runAndReturn. getServerAddress reports the server's address as a transport token.
 */
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using java.lang.reflect;
using java.util;
using IKVM.Attributes;
using java.lang;

namespace de.cyteren.com.rpc.server
{
    [Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;")]
    public interface RpcServer
    {
        RpcObjectRegistry getRegistry();
        void setRegistry(RpcObjectRegistry registry);
        /// <summary>
        /// The converter accepts the transport token type or a supertype of it, and yields some
        /// RpcAuthToken subtype.
        /// </summary>
        [Signature("(Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<-TTransportToken;+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)V")]
        void enableAuthentication(RpcAuthTokenConverter converter);
        bool isAuthenticationEnabled();
        void disableAuthentication();
        [Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
        void startup();
        [Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
        void shutdown();
        bool isRunning();
        /// <summary>
        /// Unlike runAndReturn, this also declares InterruptedException, so the waiting thread can
        /// be interrupted.
        /// </summary>
        [Throws(new string[] { "de.cyteren.com.rpc.RpcException", "java.lang.InterruptedException" })]
        void runAndWait();
        [Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
        void runAndReturn();
        [Signature("()TTransportToken;")]
        RpcTransportToken getServerAddress();
    }
}
