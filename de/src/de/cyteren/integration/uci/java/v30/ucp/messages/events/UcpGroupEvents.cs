/*
 * Declares the "ucp.v30.events.group" callback interface, whose one asynchronous method receives
 * changed group settings as a list of string-keyed maps.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.events
{
    #region Interface

    [UciServiceAttribute("ucp.v30.events.group")]
    [de.cyteren.com.rpc.annotation.RpcInterfaceAttribute("ucp.v30.events.group")]
    public interface UcpGroupEvents
    {
        /// <summary>
        /// Holds the same string as both attributes above, so all three must stay equal.
        /// </summary>
        public const string SERVICE_NAME = "ucp.v30.events.group";

        [IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;)V")]
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void groupSettingChanged(global::java.util.List groupSettings);
    }

    #endregion Interface
}
