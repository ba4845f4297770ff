/*
 * Version 30 CDR events under ucp.v30.events.callcdr, all asynchronous: a new CDR record, or an
 * updated record together with its update type.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;
using CdrUpdateType = de.cyteren.integration.uci.java.v30.values.CdrUpdateType;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
    [UciService("ucp.v30.events.callcdr")]
    [RpcInterface("ucp.v30.events.callcdr")]
    [RpcValueTranslation(version = 30)]
    public interface UciCdrDataEvents
    {
        [RpcAsynchronous]
        void callCdrEvent(CdrDataInfo cdrData);

        /// <summary>
        /// updateType is the CdrUpdateType from the values package, aliased in the usings.
        /// </summary>
        [RpcAsynchronous]
        void callCdrUpdatedEvent(CdrUpdateType updateType, CdrDataInfo cdrData);
    }
}
