/*
 * Declares the fax contract registered as ucp.v30.requests.fax. It lists fax ids, reads the state
 * of one fax as a String-to-Object map, and sends a fax. Every method declares UciException.
 */
namespace de.cyteren.integration.uci.java.v30.ucp.messages.requests
{

	[global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.fax"}), global::de.cyteren.integration.uci.java.v30.UciServiceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/integration/uci/java/v30/UciService;",
		"value",
		"ucp.v30.requests.fax"})]
	public interface UcpFaxRequests
	{
		// Per the Signature attribute, the raw List holds String ids. getFaxState takes one id of
		// the same kind.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		global::java.util.List getFaxIds();
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		global::java.util.Map getFaxState(string faxId);
		// Every argument, including fileContent, is a string, so file content must be text before
		// the call. The returned string is the call's only result.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string sendFax(string targetNumber, string fileName, string fileContent, string comment);

		const string SERVICE_NAME = "ucp.v30.requests.fax";
		// Mirror of SERVICE_NAME hidden from Java; both values must stay equal.
		[global::IKVM.Attributes.HideFromJava]
		static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.requests.fax";
		}

	}
}
