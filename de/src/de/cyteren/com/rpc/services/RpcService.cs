/*
 * Service that is registered with and unregistered from an RpcObjectRegistry, receiving the
 * registry in each call.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.server;
using java.io;
using java.lang;
using java.lang.annotation;
using IKVM.Attributes;

namespace de.cyteren.com.rpc.services
{
    public interface RpcService
    {
        void register(RpcObjectRegistry registry);
        void unregister(RpcObjectRegistry registry);
    }
}
