/*
 * Version 30 call list events, all asynchronous: a new entry, an updated entry, or the deletion of
 * entries.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;
using List = java.util.List;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
    [UciService("ucp.v30.events.callList")]
    [RpcInterface("ucp.v30.events.callList")]
    [RpcValueTranslation(version = 30)]
    public interface UciCallListEvents
    {
        [RpcAsynchronous]
        void newCallListEntry(CallListEntry entry);

        [RpcAsynchronous]
        void updatedCallListEntry(CallListEntry entry);

        /// <summary>
        /// Deletions carry only entry id strings, not full entries, as the generic signature
        /// records.
        /// </summary>
        [RpcAsynchronous]
        [Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
        void deletedCallListEntries(List entryIds);
    }
}
