/*
 * Version 30 module events under ucp.v30.events.modules, all asynchronous: a module instance's
 * state change, its removal by id, and the end of module subscriptions.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
    [UciService("ucp.v30.events.modules")]
    [RpcInterface("ucp.v30.events.modules")]
    [RpcValueTranslation(version = 30)]
    public interface UciModuleInstanceEvents
    {
        [RpcAsynchronous]
        void moduleInstanceStateChanged(ModuleInstance moduleInstance);

        [RpcAsynchronous]
        void moduleInstanceRemoved(string moduleInstanceId);

        /// <summary>
        /// Takes no arguments.
        /// </summary>
        [RpcAsynchronous]
        void moduleSubscriptionsTerminated();
    }
}
