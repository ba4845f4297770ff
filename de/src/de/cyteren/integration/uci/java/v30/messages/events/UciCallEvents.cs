/*
 * Version 30 call events, all asynchronous: call state, message-waiting indication, call id
 * changes, and requests to accept a call or to accept a call on a phone.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
    /// <summary>
    /// The same string serves as both the UCI service name and the RPC interface name, and values
    /// use version 30 translation.
    /// </summary>
    [UciService("ucp.v30.events.call")]
    [RpcInterface("ucp.v30.events.call")]
    [RpcValueTranslation(version = 30)]
    public interface UciCallEvents
    {
        [RpcAsynchronous]
        void receiveCallState(Call call);

        [RpcAsynchronous]
        void newMessageWaitingIndicationEvent(MessageWaitingIndicationInfo indicationInfo);

        [RpcAsynchronous]
        void callChangesIdEvent(CallIdChanges idChanges);

        [RpcAsynchronous]
        void acceptCall(AcceptCallRequest request);
        [RpcAsynchronous]
        void acceptCallOnPhone(AcceptCallOnPhoneRequest request);
    }
}
