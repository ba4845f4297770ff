/*
 * Declares the FMC phone contract registered as ucp.v30.requests.fmcPhone. Saving and deleting
 * both take a whole String-to-Object map rather than an id. Reading returns one map, not a list.
 * Every method declares UciException.
 */
namespace de.cyteren.integration.uci.java.v30.ucp.messages.requests
{

	/// <summary>
	/// This is the only interface shown that adds RpcValueTranslation, with its version element set
	/// to 30. Its effect on the values is not defined here.
	/// </summary>
	[global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.fmcPhone"}), global::de.cyteren.com.rpc.annotation.RpcValueTranslationAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValueTranslation;",
		"version",
		30}), global::de.cyteren.integration.uci.java.v30.UciServiceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/integration/uci/java/v30/UciService;",
		"value",
		"ucp.v30.requests.fmcPhone"})]
	public interface UcpFmcPhoneRequests
	{
		// Save and delete share one parameter shape, a Map<String,Object> per the Signature
		// attribute, so the entry to delete is passed as a map too.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		void saveFmcPhone(global::java.util.Map fmcPhone);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		void deleteFmcPhone(global::java.util.Map fmcPhone);
		// Returns a single Map<String,Object>, not a List, unlike the list-returning getters in
		// the other request interfaces.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("()Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		global::java.util.Map getFmcPhones();

		const string SERVICE_NAME = "ucp.v30.requests.fmcPhone";
		// Mirror of SERVICE_NAME hidden from Java; both values must stay equal.
		[global::IKVM.Attributes.HideFromJava]
		static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.requests.fmcPhone";
		}

	}
}
