/*
 * Declares the "ucp.v30.events.userState" callback interface: one asynchronous, void method
 * receives a user's changed state as a map from string to object.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.events
{
    #region Interface

    [UciServiceAttribute("ucp.v30.events.userState")]
    [de.cyteren.com.rpc.annotation.RpcInterfaceAttribute("ucp.v30.events.userState")]
    public interface UcpUserStateEvents
    {
        public const string SERVICE_NAME = "ucp.v30.events.userState";

        [IKVM.Attributes.SignatureAttribute("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void userStateChanged(global::java.util.Map userState);
    }

    #endregion Interface
}
