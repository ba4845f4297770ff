/*
 * Declares the redirect contract registered as ucp.v30.requests.redirect. A query with four string
 * arguments returns settings as a list of String-to-Object maps. They are written back one map at
 * a time or as a list. Every method declares UciException.
 */
namespace de.cyteren.integration.uci.java.v30.ucp.messages.requests
{

	[global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.redirect"}), global::de.cyteren.integration.uci.java.v30.UciServiceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/integration/uci/java/v30/UciService;",
		"value",
		"ucp.v30.requests.redirect"})]
	public interface UcpRedirectRequests
	{
		// All four arguments are strings of the same type, so their order is the only thing that
		// tells them apart at a call site. The result is List<Map<String,Object>>.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
		global::java.util.List getRedirectSettings(string accountId, string groupId, string phoneNumberId, string redirectType);
		// Takes one Map<String,Object>, the element shape that getRedirectSettings returns.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		void setRedirectSetting(global::java.util.Map redirectSetting);
		// The list form takes List<Map<String,Object>>, the same shape that getRedirectSettings
		// returns.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;)V")]
		void setRedirectSettings(global::java.util.List redirectSettings);

		const string SERVICE_NAME = "ucp.v30.requests.redirect";
		// Mirror of SERVICE_NAME hidden from Java; both values must stay equal.
		[global::IKVM.Attributes.HideFromJava]
		static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.requests.redirect";
		}

	}
}
