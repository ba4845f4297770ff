/*
 * Version 30 event interface ucp.v30.events.conferencecall with one asynchronous method that
 * reports a conference call's state. The same name serves as both UCI service and RPC interface.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
    [UciService("ucp.v30.events.conferencecall")]
    [RpcInterface("ucp.v30.events.conferencecall")]
    [RpcValueTranslation(version = 30)]
    public interface UciConferenceCallEvents
    {
        [RpcAsynchronous]
        void receiveConferenceCallState(de.cyteren.integration.uci.java.v30.types.ConferenceCall conferenceCall);
    }
}
