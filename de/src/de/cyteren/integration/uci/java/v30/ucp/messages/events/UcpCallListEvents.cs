/*
 * Declares the event contract ucp.v30.events.callList, with void methods marked RpcAsynchronous.
 * New and updated entries arrive as an untyped Map, and deletions arrive as a List of entry ids.
 */
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using java.util;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.events
{
	[RpcInterface("ucp.v30.events.callList"), UciService("ucp.v30.events.callList")]
	public interface UcpCallListEvents
	{
		public const string SERVICE_NAME = "ucp.v30.events.callList";

		[RpcAsynchronous]
		void newCallListEntry(Map entry);

		[RpcAsynchronous]
		void updatedCallListEntry(Map entry);

		/// <summary>
		/// Carries no Signature attribute, so the element type of entryIds is not recorded here.
		/// </summary>
		[RpcAsynchronous]
		void deletedCallListEntries(List entryIds);

		[HideFromJava]
		public static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.events.callList";
		}
	}
}
