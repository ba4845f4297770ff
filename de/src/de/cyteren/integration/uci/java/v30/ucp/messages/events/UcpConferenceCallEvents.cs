/*
 * Declares the event contract ucp.v30.events.conferencecall, with a single void method marked
 * RpcAsynchronous. That method receives the conference call state as an untyped Map.
 */
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using java.util;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.events
{
	[RpcInterface("ucp.v30.events.conferencecall"), UciService("ucp.v30.events.conferencecall")]
	public interface UcpConferenceCallEvents
	{
		public const string SERVICE_NAME = "ucp.v30.events.conferencecall";

		[RpcAsynchronous]
		void receiveConfrenceCallState(Map conferenceCallState);

		/// <summary>
		/// HideFromJava keeps this nested copy of SERVICE_NAME out of the Java view.
		/// </summary>
		[HideFromJava]
		public static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.events.conferencecall";
		}
	}
}
