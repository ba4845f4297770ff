/*
 * Declares the request interface of the "ucp.v30.requests.queue" service. None of its methods is
 * marked asynchronous, and each declares UciException through its throws attribute. Results come
 * back as maps or lists of string-keyed maps rather than as typed objects. A queue is addressed by
 * an int id, while calls and phones are addressed by string ids.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.requests
{
    #region Interface

    [UciServiceAttribute("ucp.v30.requests.queue")]
    [de.cyteren.com.rpc.annotation.RpcInterfaceAttribute("ucp.v30.requests.queue")]
    public interface UCPQueueRequests
    {
        public const string SERVICE_NAME = "ucp.v30.requests.queue";

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        [IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
        global::java.util.List getQueueSettings();

        /// <summary>
        /// Returns the setting map of one queue, the single-queue counterpart of getQueueSettings
        /// above.
        /// </summary>
        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        [IKVM.Attributes.SignatureAttribute("(I)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
        global::java.util.Map getQueueSetting(int queueId);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        [IKVM.Attributes.SignatureAttribute("(I)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
        global::java.util.List getQueueAgents(int queueId);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        [IKVM.Attributes.SignatureAttribute("(I)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
        global::java.util.List getCallsForQueue(int queueId);

        /// <summary>
        /// Takes the queue id together with a call id and a phone id. It returns nothing, so a
        /// caller learns of success only from the absence of a UciException.
        /// </summary>
        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void grabQueueCaller(int queueId, string callId, string phoneId);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        [IKVM.Attributes.SignatureAttribute("(I)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
        global::java.util.Map getQueueStatistics(int queueId);
    }

    #endregion Interface
}
