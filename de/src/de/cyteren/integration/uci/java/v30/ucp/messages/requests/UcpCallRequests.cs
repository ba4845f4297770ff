/*
 * Declares the call-control requests of the "ucp.v30.requests.call" service, and every method
 * declares UciException. A client lists call ids with getCallIds, reads one call with
 * getCallState, and then acts on calls by string id: placing, accepting, holding and resuming,
 * hanging up, conferencing, forwarding, transferring, parking, voicemail handling, DTMF and
 * consultation calls. Many of these actions also take a phone id. The three placing methods take a
 * call id and return a string.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.requests
{
    #region Interface

    [de.cyteren.com.rpc.annotation.RpcInterfaceAttribute("ucp.v30.requests.call")]
    [UciServiceAttribute("ucp.v30.requests.call")]
    public interface UcpCallRequests
    {
        public const string SERVICE_NAME = "ucp.v30.requests.call";

        /// <summary>
        /// The signature attribute records the list's elements as strings.
        /// </summary>
        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        [IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
        global::java.util.List getCallIds();

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        [IKVM.Attributes.SignatureAttribute("(Ljava/lang/String;)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
        global::java.util.Map getCallState(string callId);

        /// <summary>
        /// Takes the number, a phone id and a call id and returns a string, the same shape as
        /// placeCallbackCallWithPhone in the call list requests.
        /// </summary>
        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        string placeCallWithPhone(string number, string phoneId, string callId);

        /// <summary>
        /// Marked obsolete, so any use of it raises a warning at build time; it takes a caller
        /// number where placeCallWithPhone takes a phone id.
        /// </summary>
        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        [System.ObsoleteAttribute]
        string placeCallWithNumber(string number, string callerNumber, string callId);

        /// <summary>
        /// The only method in this interface that returns a boolean.
        /// </summary>
        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        bool hangupCall(string callId);

        /// <summary>
        /// Takes only the call id, while resume and accept below also take a phone id.
        /// </summary>
        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void hold(string callId);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void resume(string callId, string phoneId);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void accept(string callId, string phoneId);

        /// <summary>
        /// Takes the same arguments as accept, plus a context string.
        /// </summary>
        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void acceptWithContext(string callId, string phoneId, string context);

        /// <summary>
        /// Takes a target string instead of a phone id, as forward and transfer below also do.
        /// </summary>
        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void acceptCallElsewhere(string callId, string target);

        /// <summary>
        /// Takes several call ids, which the signature attribute records as strings, and one phone
        /// id.
        /// </summary>
        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        [IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;Ljava/lang/String;)V")]
        void conference(global::java.util.List callIds, string phoneId);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void forward(string callId, string target);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void transfer(string callId, string target);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void switchPhone(string callId);

        /// <summary>
        /// Takes a target and no call id.
        /// </summary>
        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void monitor(string target);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void parkAndOrbit(string callId, string parkingSlot, string phoneId);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void callVoicemailBox(string phoneId);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void grabVoicemailBoxCallerWithPhone(string callId, string phoneId);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void transferToVoicemailBox(string callId, string voicemailBoxId);

        /// <summary>
        /// Takes no arguments and returns void, so whatever state it obtains is not delivered
        /// through a return value.
        /// </summary>
        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void getCurrentMessageWaitingState();

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void playDtmf(string callId, string dtmf);

        /// <summary>
        /// The hash is a plain string, and the result is a typed Image rather than a map.
        /// </summary>
        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        de.cyteren.integration.uci.java.v30.types.Image getImageOfHash(string hash);

        /// <summary>
        /// Takes the id of the existing call, the number, a phone id and a separate id for the
        /// consultation call, and returns a string.
        /// </summary>
        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        string placeConsultationCallWithPhone(string callId, string number, string phoneId, string consultationCallId);

        /// <summary>
        /// This method and the next one each take a single call id and return void.
        /// </summary>
        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void transferConsultationCall(string callId);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void transferToConferenceConsultationCall(string callId);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void setCallData(string callId, string key, string value);
    }

    #endregion Interface
}
