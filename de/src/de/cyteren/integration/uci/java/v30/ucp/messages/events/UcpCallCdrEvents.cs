/*
 * Declares the event contract ucp.v30.events.callcdr, on which call record events arrive. One
 * method takes its data as an untyped Map, and the other takes a CdrUpdateType with a CdrDataInfo.
 * Both methods are marked RpcAsynchronous and return void.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using IKVM.Attributes;
using java.util;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.events
{
	[RpcInterface("ucp.v30.events.callcdr"), UciService("ucp.v30.events.callcdr")]
	public interface UcpCallCdrEvents
	{
		public const string SERVICE_NAME = "ucp.v30.events.callcdr";

		[RpcAsynchronous]
		void callCdrEvent(Map data);

		/// <summary>
		/// Unlike callCdrEvent, this method receives typed values instead of a Map.
		/// </summary>
		[RpcAsynchronous]
		void callCdrUpdatedEvent(CdrUpdateType updateType, CdrDataInfo cdrData);

		[HideFromJava]
		public static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.events.callcdr";
		}
	}
}
