/*
 * Declares the event contract ucp.v30.events.call, with four void methods marked RpcAsynchronous.
 * Each one receives its data as an untyped Map: call state, message waiting indication, a call id
 * change, and accepting a call.
 */
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using java.util;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.events
{
	[RpcInterface("ucp.v30.events.call"), UciService("ucp.v30.events.call")]
	public interface UcpCallEvents
	{
		public const string SERVICE_NAME = "ucp.v30.events.call";

		[RpcAsynchronous]
		void receiveCallState(Map callState);

		[RpcAsynchronous]
		void newMessageWaitingIndicationEvent(Map data);

		[RpcAsynchronous]
		void callChangesIdEvent(Map data);

		[RpcAsynchronous]
		void acceptCall(Map data);

		/// <summary>
		/// Repeats SERVICE_NAME for .NET callers, while HideFromJava keeps it out of the Java view.
		/// </summary>
		[HideFromJava]
		public static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.events.call";
		}
	}
}
