/*
 * Declares the asynchronous callbacks of the "ucp.v30.events.phone" service, which report a newly
 * registered soft phone, changed phones and a new primary phone.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.events
{
    #region Interface

    [UciServiceAttribute("ucp.v30.events.phone")]
    [de.cyteren.com.rpc.annotation.RpcInterfaceAttribute("ucp.v30.events.phone")]
    public interface UcpPhoneEvents
    {
        public const string SERVICE_NAME = "ucp.v30.events.phone";

        [IKVM.Attributes.SignatureAttribute("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void newSoftPhoneRegisteredEvent(global::java.util.Map softPhone);

        /// <summary>
        /// Only the ids of the changed phones are sent, not their data, unlike the full map that is
        /// passed for a new soft phone.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;)V")]
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void phonesChangedEvent(global::java.util.List phoneIds);

        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void primaryPhoneChangedEvent(string phoneId);
    }

    #endregion Interface
}
