/*
 * Declares the monitor-list contract registered as ucp.v30.requests.monitorList. A paged, sorted
 * query returns a String-to-Object map. Entries are then deleted, or their file or file URL is
 * fetched, by entryId. Every method declares UciException.
 */
namespace de.cyteren.integration.uci.java.v30.ucp.messages.requests
{

	[global::de.cyteren.integration.uci.java.v30.UciServiceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/integration/uci/java/v30/UciService;",
		"value",
		"ucp.v30.requests.monitorList"}), global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.monitorList"})]
	public interface UcpMonitorListRequests
	{
		// Same date, sort and int paging arguments as getFaxList, but without the folder and
		// search-term filters. The result is again a map, not a list.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/util/Date;Ljava/util/Date;Ljava/lang/String;Ljava/lang/String;II)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		global::java.util.Map getMonitorList(global::java.util.Date from, global::java.util.Date to, string sortColumn, string sortDirection, int offset, int count);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void deleteMonitorListEntry(string entryId);
		// The list form takes List<String> ids per the Signature attribute. deleteMonitorListEntry
		// above handles a single id.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		void deleteMonitorListEntries(global::java.util.List entryIds);
		// getMonitorFileUrl and getMonitorFile take the same entryId and both return a plain
		// string.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string getMonitorFileUrl(string entryId);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string getMonitorFile(string entryId);

		const string SERVICE_NAME = "ucp.v30.requests.monitorList";
		// Mirror of SERVICE_NAME hidden from Java; both values must stay equal.
		[global::IKVM.Attributes.HideFromJava]
		static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.requests.monitorList";
		}

	}
}
