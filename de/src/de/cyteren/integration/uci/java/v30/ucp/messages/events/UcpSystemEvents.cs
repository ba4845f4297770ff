/*
 * Declares the "ucp.v30.events.system" callback interface, with one asynchronous method that
 * receives a changed global line configuration as a single string-keyed map.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.events
{
    #region Interface

    [UciServiceAttribute("ucp.v30.events.system")]
    [de.cyteren.com.rpc.annotation.RpcInterfaceAttribute("ucp.v30.events.system")]
    public interface UcpSystemEvents
    {
        public const string SERVICE_NAME = "ucp.v30.events.system";

        /// <summary>
        /// The signature attribute records the map's generic type, with string keys and object
        /// values.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void receiveGlobalLineConfigChange(global::java.util.Map lineConfig);
    }

    #endregion Interface
}
