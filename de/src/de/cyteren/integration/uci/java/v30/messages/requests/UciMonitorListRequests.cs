/*
 * Declares the remote request contract for the monitor list, published under
 * ucp.v30.requests.monitorList with value translation version 30. Callers page through entries by
 * date range and sort order, delete one or many entries by id, and fetch an entry's file either as
 * a URL string or as a java.io.File. Every operation may throw UciException.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using IKVM.Attributes;
using java.io;
using java.util;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	/// <summary>
	/// automaticFileTransfer is switched on here, and getMonitorFile is the method in this contract
	/// that returns a java.io.File.
	/// </summary>
	[RpcValueTranslation(version=30, automaticFileTransfer=true), RpcInterface("ucp.v30.requests.monitorList"), UciService("ucp.v30.requests.monitorList")]
	public interface UciMonitorListRequests
	{
		/// <summary>
		/// orderBy and orderDirection choose the sort, while offset and count pick a window of the
		/// sorted result within the from–to range.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		MonitorList getMonitorList(Date from, Date to, MonitorListEntryProperties orderBy, OrderDirection orderDirection, int offset, int count);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void deleteMonitorListEntry(string entryId);

		/// <summary>
		/// The Signature attribute records the Java generic type, so entryIds is a List of String
		/// ids although the .NET parameter is a raw List.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		void deleteMonitorListEntries(List entryIds);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string getMonitorFileUrl(string entryId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		File getMonitorFile(string entryId);
	}
}
