/*
 * Declares the connection contract registered as ucp.v30.requests.connection. login and keepAlive
 * return a bool, and logout returns nothing. These are the only methods in these interfaces that
 * do not declare UciException: each declares UcpCommunicationException, and login also declares
 * UciIllegalAccessException.
 */
namespace de.cyteren.integration.uci.java.v30.ucp.messages.requests
{

	[global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.connection"}), global::de.cyteren.integration.uci.java.v30.UciServiceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/integration/uci/java/v30/UciService;",
		"value",
		"ucp.v30.requests.connection"})]
	public interface UcpConnectionRequests
	{
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciIllegalAccessException", "de.cyteren.integration.uci.java.v30.ucp.exceptions.UcpCommunicationException" })]
		bool login();
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.ucp.exceptions.UcpCommunicationException" })]
		void logout();
		// RpcLogging sets the logging level TRACE for keepAlive alone; login and logout carry no
		// logging attribute.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.ucp.exceptions.UcpCommunicationException" })]
		[global::de.cyteren.com.rpc.annotation.RpcLoggingAttribute(new object[] {
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcLogging;",
			"value",
			new object[] {
				(byte)101,
				"Lde/cyteren/com/rpc/annotation/RpcLoggingLevel, uci-all, Version=3/0/0/581, Culture=neutral, PublicKeyToken=13235d27fcbfff58;",
				"TRACE"}})]
		bool keepAlive();

		const string SERVICE_NAME = "ucp.v30.requests.connection";
		// Mirror of SERVICE_NAME hidden from Java; both values must stay equal.
		[global::IKVM.Attributes.HideFromJava]
		static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.requests.connection";
		}

	}
}
