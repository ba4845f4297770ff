/*
 * Declares the asynchronous callbacks of the "ucp.v30.events.modules" service. A module instance's
 * state arrives as a string-keyed map, a removal carries only the instance id, and the end of
 * subscriptions carries no data at all.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.events
{
    #region Interface

    [UciServiceAttribute("ucp.v30.events.modules")]
    [de.cyteren.com.rpc.annotation.RpcInterfaceAttribute("ucp.v30.events.modules")]
    [de.cyteren.com.rpc.annotation.RpcValueTranslationAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueTranslation;", "version", 30 })]
    public interface UcpModuleInstanceEvents
    {
        public const string SERVICE_NAME = "ucp.v30.events.modules";

        [IKVM.Attributes.SignatureAttribute("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void moduleInstanceStateChanged(global::java.util.Map moduleInstanceState);

        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void moduleInstanceRemoved(string moduleInstanceId);

        // Takes no arguments, so the call by itself does not say which subscriptions ended.
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void moduleSubscriptionsTerminated();
    }

    #endregion Interface
}
