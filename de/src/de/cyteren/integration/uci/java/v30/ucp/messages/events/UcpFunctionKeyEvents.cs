/*
 * Declares the three asynchronous callbacks of the "ucp.v30.events.functionKey" service, each
 * returning void, so a listener sends nothing back to the sender.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.events
{
    #region Interface

    [UciServiceAttribute("ucp.v30.events.functionKey")]
    [de.cyteren.com.rpc.annotation.RpcInterfaceAttribute("ucp.v30.events.functionKey")]
    public interface UcpFunctionKeyEvents
    {
        public const string SERVICE_NAME = "ucp.v30.events.functionKey";

        /// <summary>
        /// The state of one key arrives as a single string-keyed map, whereas functionKeysChanged
        /// below takes a list of such maps.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void receiveFunctionKeyState(global::java.util.Map functionKeyState);

        [IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;)V")]
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void functionKeysChanged(global::java.util.List functionKeys);

        /// <summary>
        /// Only the search id is passed, with no result data alongside it.
        /// </summary>
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void functionKeySearchTerminates(string searchId);
    }

    #endregion Interface
}
