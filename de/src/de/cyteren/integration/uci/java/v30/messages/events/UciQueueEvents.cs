/*
 * Version 30 queue events under ucp.v30.events.queue, all asynchronous: queue settings, agent
 * state and agent changes, group state, queue calls and their id changes, and statistics.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;
using List = java.util.List;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
    [UciService("ucp.v30.events.queue")]
    [RpcInterface("ucp.v30.events.queue")]
    [RpcValueTranslation(version = 30)]
    public interface UciQueueEvents
    {
        /// <summary>
        /// Holds the same string as the attributes; changing one without the others would split the
        /// service name.
        /// </summary>
        public const string SERVICE_NAME = "ucp.v30.events.queue";

        [RpcAsynchronous]
        [Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/QueueSetting;>;)V")]
        void queueSettingsChanged(List queueSettings);

        /// <summary>
        /// Receives only a boxed Integer queue id, unlike queueSettingsChanged, which carries full
        /// settings.
        /// </summary>
        [RpcAsynchronous]
        void queueSettingChanged(Integer queueId);

        [RpcAsynchronous]
        void queueAgentStateChanged(QueueAgentState agentState);

        [RpcAsynchronous]
        void queueAgentChangedEvent(Integer id);

        [RpcAsynchronous]
        void queueGroupChangedEvent(bool state, Integer id);

        [RpcAsynchronous]
        void queueCallEvent(UciQueueCall queueCall);

        /// <summary>
        /// Takes the old and the new call id as strings.
        /// </summary>
        [RpcAsynchronous]
        void queueCallChangedIdEvent(string oldId, string newId);

        [RpcAsynchronous]
        void queueStatisticsEvent(QueueStatistics statistics);

        /// <summary>
        /// Repeats SERVICE_NAME as a static class constant that is hidden from Java code; keep it
        /// equal to the interface constant.
        /// </summary>
        [HideFromJava]
        public static class __Fields
        {
            public const string SERVICE_NAME = "ucp.v30.events.queue";
        }
    }
}
