/*
 * Declares the remote request contract for queues, published under ucp.v30.requests.queue with
 * value translation version 30. It reads all queue settings or one by integer queue id, lists a
 * queue's agents and the current queue calls, grabs a waiting caller onto a phone, and reads a
 * queue's statistics. Every operation may throw UciException.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.util;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	[RpcValueTranslation(version=30), RpcInterface("ucp.v30.requests.queue"), UciService("ucp.v30.requests.queue")]
	public interface UciQueueRequests
	{
		/// <summary>
		/// Holds the same string as the RpcInterface and UciService attributes, so the name can be
		/// read without reflection.
		/// </summary>
		public const string SERVICE_NAME = "ucp.v30.requests.queue";

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/QueueSetting;>;")]
		List getQueueSettings();

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		QueueSetting getQueueSetting(int queueId);

		/// <summary>
		/// The Signature attribute records that the returned raw List holds QueueAgentState values
		/// for the given queue.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("(I)Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/QueueAgentState;>;")]
		List getQueueAgents(int queueId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/UciQueueCall;>;")]
		List getQueueCalls();

		/// <summary>
		/// Identifies the caller by queue id and call id and names the phone by phoneId.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void grabQueueCaller(int queueId, string callId, string phoneId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		QueueStatistics getQueueStatistics(int queueId);

		/// <summary>
		/// Repeats SERVICE_NAME in a nested class for .NET callers, and HideFromJava keeps it out
		/// of the Java view of the interface.
		/// </summary>
		[HideFromJava]
		public static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.requests.queue";
		}
	}
}
