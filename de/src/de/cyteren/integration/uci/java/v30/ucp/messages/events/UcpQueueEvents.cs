/*
 * Declares the "ucp.v30.events.queue" callback interface, whose seven methods are all asynchronous
 * and return void. Queue settings and statistics arrive as string-keyed maps, agent states as a
 * list of maps, and a queued call as a typed UciQueueCall. Some events carry only a queue id.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.events
{
    #region Interface

    [UciServiceAttribute("ucp.v30.events.queue")]
    [de.cyteren.com.rpc.annotation.RpcInterfaceAttribute("ucp.v30.events.queue")]
    public interface UcpQueueEvents
    {
        public const string SERVICE_NAME = "ucp.v30.events.queue";

        [IKVM.Attributes.SignatureAttribute("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void queueSettingChanged(global::java.util.Map queueSetting);

        [IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;)V")]
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void queueAgentStateChanged(global::java.util.List agentStates);

        /// <summary>
        /// The id is a boxed java.lang.Integer, unlike the int queue ids of the queue requests, so
        /// the type admits null.
        /// </summary>
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void queueAgentChangedEvent(global::java.lang.Integer queueId);

        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void queueGroupChangedEvent(bool state, global::java.lang.Integer queueId);

        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void queueCallEvent(de.cyteren.integration.uci.java.v30.types.UciQueueCall queueCall);

        /// <summary>
        /// Passes both ids, so a listener that keys its state by the old call id can move that
        /// entry to the new id.
        /// </summary>
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void queueCallChangedIdEvent(string oldCallId, string newCallId);

        [IKVM.Attributes.SignatureAttribute("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        [de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute]
        void queueStatisticsEvent(global::java.util.Map statistics);
    }

    #endregion Interface
}
