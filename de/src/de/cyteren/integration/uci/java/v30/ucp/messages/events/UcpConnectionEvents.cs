/*
 * Declares the event contract ucp.v30.events.connection, which has a single void method, reset,
 * taking no arguments and marked RpcAsynchronous.
 */
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.events
{
	[RpcInterface("ucp.v30.events.connection"), UciService("ucp.v30.events.connection")]
	public interface UcpConnectionEvents
	{
		public const string SERVICE_NAME = "ucp.v30.events.connection";

		[RpcAsynchronous]
		void reset();

		[HideFromJava]
		public static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.events.connection";
		}
	}
}
