/*
 * Version 30 monitor list events, all asynchronous: a new entry and the deletion of entries.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;
using List = java.util.List;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
    [UciService("ucp.v30.events.monitorList")]
    [RpcInterface("ucp.v30.events.monitorList")]
    [RpcValueTranslation(version = 30)]
    public interface UciMonitorListEvents
    {
        [RpcAsynchronous]
        void newMonitorListEntry(MonitorListEntry entry);

        /// <summary>
        /// Deleted entries are identified only by id strings, as the generic signature records.
        /// </summary>
        [RpcAsynchronous]
        [Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
        void deletedMonitorListEntries(List entryIds);
    }
}
