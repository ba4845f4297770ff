/*
 * Declares the event contract ucp.v30.events.fax, which has one void method marked RpcAsynchronous
 * that receives the fax state as an untyped Map.
 */
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using java.util;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.events
{
	[RpcInterface("ucp.v30.events.fax"), UciService("ucp.v30.events.fax")]
	public interface UcpFaxEvents
	{
		public const string SERVICE_NAME = "ucp.v30.events.fax";

		[RpcAsynchronous]
		void receiveFaxState(Map faxState);

		[HideFromJava]
		public static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.events.fax";
		}
	}
}
