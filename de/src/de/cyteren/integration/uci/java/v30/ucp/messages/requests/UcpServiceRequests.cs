/*
 * Declares the service-discovery contract registered as ucp.v30.requests.service. Two bool checks
 * test a single service name. Two list getters return all provided event and request names as
 * strings. Subscribe and unsubscribe manage event delivery per service name. Every method declares
 * UciException.
 */
namespace de.cyteren.integration.uci.java.v30.ucp.messages.requests
{

	[global::de.cyteren.integration.uci.java.v30.UciServiceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/integration/uci/java/v30/UciService;",
		"value",
		"ucp.v30.requests.service"}), global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.service"})]
	public interface UcpServiceRequests
	{
		// providesEvents and providesRequests each answer for one service name with a bool.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		bool providesEvents(string serviceName);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		bool providesRequests(string serviceName);
		// getProvidedEvents and getProvidedRequests return List<String> per the Signature
		// attribute.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		global::java.util.List getProvidedEvents();
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		global::java.util.List getProvidedRequests();
		// subscribeEvents returns a bool, while unsubscribeEvents returns nothing, so only
		// subscribing reports an outcome.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		bool subscribeEvents(string serviceName);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void unsubscribeEvents(string serviceName);

		const string SERVICE_NAME = "ucp.v30.requests.service";
		// Mirror of SERVICE_NAME hidden from Java; both values must stay equal.
		[global::IKVM.Attributes.HideFromJava]
		static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.requests.service";
		}

	}
}
