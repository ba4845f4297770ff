/*
 * Version 30 fax list events, all asynchronous: a new entry, entries deleted by id, and entries
 * that were moved.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;
using List = java.util.List;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
    [UciService("ucp.v30.events.faxList")]
    [RpcInterface("ucp.v30.events.faxList")]
    [RpcValueTranslation(version = 30)]
    public interface UciFaxListEvents
    {
        [RpcAsynchronous]
        void newFaxListEntry(FaxListEntry entry);

        /// <summary>
        /// Takes a list of entry id strings.
        /// </summary>
        [RpcAsynchronous]
        [Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
        void deletedFaxListEntries(List entryIds);

        /// <summary>
        /// Takes a list of FaxListEntryMovedData, one element for each moved entry.
        /// </summary>
        [RpcAsynchronous]
        [Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/FaxListEntryMovedData;>;)V")]
        void movedFaxListEntries(List movedEntries);
    }
}
