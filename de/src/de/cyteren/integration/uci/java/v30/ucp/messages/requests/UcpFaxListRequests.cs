/*
 * Declares the fax-list contract registered as ucp.v30.requests.faxList. getFaxList returns a
 * filtered, sorted, paged result. The other methods act on entries by faxId, either one at a time
 * or as a list. Every method declares UciException.
 */
namespace de.cyteren.integration.uci.java.v30.ucp.messages.requests
{

	[global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.faxList"}), global::de.cyteren.integration.uci.java.v30.UciServiceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/integration/uci/java/v30/UciService;",
		"value",
		"ucp.v30.requests.faxList"})]
	public interface UcpFaxListRequests
	{
		// The two dates are java.util.Date, and the four filter and sort arguments are strings.
		// offset and count are plain ints with no range set in the signature. The result is a
		// String-to-Object map rather than a list, so callers read its parts by key.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/util/Date;Ljava/util/Date;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;II)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		global::java.util.Map getFaxList(global::java.util.Date from, global::java.util.Date to, string folder, string searchTerm, string sortColumn, string sortDirection, int offset, int count);
		// getFaxFileUrl and getFaxFile take the same faxId and both return a plain string.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string getFaxFileUrl(string faxId);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string getFaxFile(string faxId);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void deleteFaxListEntry(string faxId);
		// The list form of delete takes a raw java.util.List, whose Signature attribute fixes the
		// element type as String.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		void deleteFaxListEntries(global::java.util.List faxIds);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void moveFaxListEntry(string faxId, string folder);
		// Like deleteFaxListEntries, this applies one folder to a whole list of String ids. The
		// single-id form is moveFaxListEntry above.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;Ljava/lang/String;)V")]
		void moveFaxListEntries(global::java.util.List faxIds, string folder);

		const string SERVICE_NAME = "ucp.v30.requests.faxList";
		// Mirror of SERVICE_NAME hidden from Java; both values must stay equal.
		[global::IKVM.Attributes.HideFromJava]
		static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.requests.faxList";
		}

	}
}
