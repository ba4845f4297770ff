/*
 * Declares the event contract ucp.v30.events.ccbscall, with two void methods marked
 * RpcAsynchronous. One receives a state and the other an account state, each as an untyped Map.
 */
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using java.util;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.events
{
	[RpcInterface("ucp.v30.events.ccbscall"), UciService("ucp.v30.events.ccbscall")]
	public interface UcpCcbsEvents
	{
		public const string SERVICE_NAME = "ucp.v30.events.ccbscall";

		[RpcAsynchronous]
		void receiveCcbsState(Map ccbsState);

		[RpcAsynchronous]
		void receiveCcbsAccountState(Map accountState);

		[HideFromJava]
		public static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.events.ccbscall";
		}
	}
}
