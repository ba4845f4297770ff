/*
 * Declares the callback contract of the "ucp.v30.events.fmcphone" service: a single asynchronous,
 * void notification that delivers the changed FMC phones as a list of string-keyed maps.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.events
{
    #region Interface

    [UciServiceAttribute("ucp.v30.events.fmcphone")]
    [de.cyteren.com.rpc.annotation.RpcInterfaceAttribute("ucp.v30.events.fmcphone")]
    [de.cyteren.com.rpc.annotation.RpcValueTranslationAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueTranslation;", "version", 30 })]
    public interface UcpFmcPhoneEvents
    {
        public const string SERVICE_NAME = "ucp.v30.events.fmcphone";

        // The signature attribute records that each list element is a map from string to object,
        // which the raw List parameter type does not show.
        [IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;)V")]
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void fmcPhonesChangedEvent(global::java.util.List fmcPhones);
    }

    #endregion Interface
}
