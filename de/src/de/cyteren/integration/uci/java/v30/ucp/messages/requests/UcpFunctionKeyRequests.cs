/*
 * Declares the function-key contract registered as ucp.v30.requests.functionKey. It has three
 * groups of methods: listing keys, searching with a caller-chosen searchId that
 * terminateSearchRequest can end, and per-key actions and lookups keyed by keyId. Results are maps
 * or lists of maps with String keys. Every method declares UciException.
 */
namespace de.cyteren.integration.uci.java.v30.ucp.messages.requests
{

	[global::de.cyteren.integration.uci.java.v30.UciServiceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/integration/uci/java/v30/UciService;",
		"value",
		"ucp.v30.requests.functionKey"}), global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.functionKey"})]
	public interface UcpFunctionKeyRequests
	{
		// Returns a List of Map<String,Object>, one map per element. getALLFunctionKeys below
		// returns a single map instead, so the two results are read differently.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
		global::java.util.List getFunctionKeys();
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("()Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		global::java.util.Map getALLFunctionKeys();
		// Takes the same searchId string that the caller passes to the three search methods below.
		// The caller supplies the id, so it must keep it in order to end that search.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void terminateSearchRequest(string searchId);
		// The three search methods differ only in their second argument (a free term, a jabberId
		// or an email). Each returns a Map<String,Object>.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;Ljava/lang/String;)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		global::java.util.Map searchFunctionKeys(string searchId, string searchTerm);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;Ljava/lang/String;)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		global::java.util.Map searchFunctionKeysByJabberId(string searchId, string jabberId);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;Ljava/lang/String;)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		global::java.util.Map searchFunctionKeysByEmail(string searchId, string email);
		// parameters is a List<Object>, so its entries may be of mixed types. The keyId is the
		// same one the lookups below take.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;Ljava/util/List<Ljava/lang/Object;>;)V")]
		void pressKey(string keyId, global::java.util.List parameters);
		// The redirect-settings and call-info lookups return lists of maps. The contact-info and
		// image lookups return one map each.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
		global::java.util.List getRedirectSettingsForKey(string keyId);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		global::java.util.Map getContactInfoForKey(string keyId);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
		global::java.util.List getCallInfoForKey(string keyId);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		global::java.util.Map getImageForKey(string keyId);

		const string SERVICE_NAME = "ucp.v30.requests.functionKey";
		// Mirror of SERVICE_NAME hidden from Java; both values must stay equal.
		[global::IKVM.Attributes.HideFromJava]
		static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.requests.functionKey";
		}

	}
}
