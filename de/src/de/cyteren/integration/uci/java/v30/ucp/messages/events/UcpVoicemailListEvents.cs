/*
 * Declares the three asynchronous callbacks of the "ucp.v30.events.voicemailList" service. A new
 * entry arrives as one string-keyed map, deletions as a list of entry id strings, and moved
 * entries as a list of maps.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.events
{
    #region Interface

    [UciServiceAttribute("ucp.v30.events.voicemailList")]
    [de.cyteren.com.rpc.annotation.RpcInterfaceAttribute("ucp.v30.events.voicemailList")]
    public interface UcpVoicemailListEvents
    {
        public const string SERVICE_NAME = "ucp.v30.events.voicemailList";

        /// <summary>
        /// Unlike the monitor list events, the entry here is an untyped map rather than a dedicated
        /// entry class.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void newVoicemailListEntry(global::java.util.Map entry);

        [IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;)V")]
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void deletedVoicemailListEntries(global::java.util.List entryIds);

        [IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;)V")]
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void movedVoicemailListEntries(global::java.util.List entries);
    }

    #endregion Interface
}
