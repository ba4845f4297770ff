/*
 * Declares the "ucp.v30.events.redirect" callback interface, whose single asynchronous method
 * receives changed redirect settings as a list of string-keyed maps.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.events
{
    #region Interface

    [UciServiceAttribute("ucp.v30.events.redirect")]
    [de.cyteren.com.rpc.annotation.RpcInterfaceAttribute("ucp.v30.events.redirect")]
    public interface UcpRedirectEvents
    {
        /// <summary>
        /// Must stay equal to the name given in both attributes above.
        /// </summary>
        public const string SERVICE_NAME = "ucp.v30.events.redirect";

        [IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;)V")]
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void redirectSettingsChanged(global::java.util.List redirectSettings);
    }

    #endregion Interface
}
