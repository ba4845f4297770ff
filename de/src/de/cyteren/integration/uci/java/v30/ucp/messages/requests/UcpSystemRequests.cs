/*
 * Declares the system contract registered as ucp.v30.requests.system. It lists permissions for an
 * account and requests a single permission, with a bool answer. It also reads line and web-server
 * configuration as String-to-Object maps, and the server version and time zone id as strings.
 * Every method declares UciException.
 */
namespace de.cyteren.integration.uci.java.v30.ucp.messages.requests
{

	[global::de.cyteren.integration.uci.java.v30.UciServiceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/integration/uci/java/v30/UciService;",
		"value",
		"ucp.v30.requests.system"}), global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.system"})]
	public interface UcpSystemRequests
	{
		// Takes an accountId and returns the permissions as a List<String>. requestPermission
		// below takes a single permission string.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;)Ljava/util/List<Ljava/lang/String;>;")]
		global::java.util.List getPermissions(string accountId);
		// Returns a bool for the one requested permission, not a list.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		bool requestPermission(string permission);
		// getGlobalLineConfiguration and getWebServerConfiguration both return Map<String,Object>,
		// so callers read values by key and cast them.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("()Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		global::java.util.Map getGlobalLineConfiguration();
		// getServerVersion and getTimeZoneId return plain strings.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string getServerVersion();
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("()Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		global::java.util.Map getWebServerConfiguration();
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string getTimeZoneId();

		const string SERVICE_NAME = "ucp.v30.requests.system";
		// Mirror of SERVICE_NAME hidden from Java; both values must stay equal.
		[global::IKVM.Attributes.HideFromJava]
		static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.requests.system";
		}

	}
}
