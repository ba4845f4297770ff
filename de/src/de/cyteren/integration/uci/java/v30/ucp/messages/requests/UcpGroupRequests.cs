/*
 * Declares the group-settings contract registered as ucp.v30.requests.group. One getter returns
 * every setting as a list of String-to-Object maps. Two setters write back either one map or a
 * list of them. Every method declares UciException.
 */
namespace de.cyteren.integration.uci.java.v30.ucp.messages.requests
{

	[global::de.cyteren.integration.uci.java.v30.UciServiceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/integration/uci/java/v30/UciService;",
		"value",
		"ucp.v30.requests.group"}), global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.group"})]
	public interface UcpGroupRequests
	{
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
		global::java.util.List getGroupSettings();
		// Takes one setting map of the same Map<String,Object> shape as the elements
		// getGroupSettings returns.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		void setGroupSetting(global::java.util.Map groupSetting);
		// The list form takes List<Map<String,Object>>, the same shape that getGroupSettings
		// returns.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;)V")]
		void setGroupSettings(global::java.util.List groupSettings);

		const string SERVICE_NAME = "ucp.v30.requests.group";
		// Mirror of SERVICE_NAME hidden from Java; both values must stay equal.
		[global::IKVM.Attributes.HideFromJava]
		static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.requests.group";
		}

	}
}
