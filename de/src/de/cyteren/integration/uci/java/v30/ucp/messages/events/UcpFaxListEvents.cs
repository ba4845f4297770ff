/*
 * Declares the event contract ucp.v30.events.faxList, with void methods marked RpcAsynchronous. A
 * new entry arrives as an untyped Map, while deleted entry ids and moved entries each arrive as a
 * raw List.
 */
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using java.util;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.events
{
	[RpcInterface("ucp.v30.events.faxList"), UciService("ucp.v30.events.faxList")]
	public interface UcpFaxListEvents
	{
		public const string SERVICE_NAME = "ucp.v30.events.faxList";

		[RpcAsynchronous]
		void newFaxListEntry(Map entry);

		[RpcAsynchronous]
		void deletedFaxListEntries(List entryIds);

		/// <summary>
		/// Receives entries rather than entryIds, unlike deletedFaxListEntries.
		/// </summary>
		[RpcAsynchronous]
		void movedFaxListEntries(List entries);

		[HideFromJava]
		public static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.events.faxList";
		}
	}
}
