/*
 * Declares the "ucp.v30.events.monitorList" callbacks: a new entry arrives as a typed
 * MonitorListEntry object, while deletions arrive as a list of entry id strings.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.events
{
    #region Interface

    [UciServiceAttribute("ucp.v30.events.monitorList")]
    [de.cyteren.com.rpc.annotation.RpcInterfaceAttribute("ucp.v30.events.monitorList")]
    public interface UcpMonitorListEvents
    {
        public const string SERVICE_NAME = "ucp.v30.events.monitorList";

        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void newMonitorListEntry(de.cyteren.integration.uci.java.v30.types.MonitorListEntry entry);

        /// <summary>
        /// Deletions are batched, so one call can carry several ids.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;)V")]
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void deletedMonitorListEntries(global::java.util.List entryIds);
    }

    #endregion Interface
}
