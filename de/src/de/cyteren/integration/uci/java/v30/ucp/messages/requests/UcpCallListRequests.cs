/*
 * Declares the request methods of the "ucp.v30.requests.callList" service, and each of them
 * declares UciException. A caller reads the list through getCallList and then acts on single
 * entries by their string id: deleting them, placing a callback, or setting and clearing a comment
 * or a called-back flag.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.requests
{
    #region Interface

    [UciServiceAttribute("ucp.v30.requests.callList")]
    [de.cyteren.com.rpc.annotation.RpcInterfaceAttribute("ucp.v30.requests.callList")]
    public interface UcpCallListRequests
    {
        public const string SERVICE_NAME = "ucp.v30.requests.callList";

        /// <summary>
        /// Takes a date range, four string criteria, a sort column and a sort order, and an int
        /// offset and limit. It returns a single map rather than a list, so any rows come wrapped
        /// inside that map.
        /// </summary>
        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        [IKVM.Attributes.SignatureAttribute("(Ljava/util/Date;Ljava/util/Date;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;II)Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
        global::java.util.Map getCallList(global::java.util.Date start, global::java.util.Date end, string filter, string direction, string resolution, string sortColumn, string sortOrder, int offset, int limit);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        [IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
        global::java.util.List getRedialList();

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void deleteCallListEntry(string entryId);

        /// <summary>
        /// Batch form of deleteCallListEntry; the signature attribute records the list as holding
        /// string ids.
        /// </summary>
        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        [IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;)V")]
        void deleteCallListEntries(global::java.util.List entryIds);

        /// <summary>
        /// Returns a string, unlike the other entry actions here, which all return void.
        /// </summary>
        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        string placeCallbackCallWithPhone(string entryId, string phoneId, string callId);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void setCallListEntryComment(string entryId, string comment);

        /// <summary>
        /// Clearing has its own method that takes only the entry id, rather than a set call with a
        /// special value.
        /// </summary>
        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void clearCallListEntryComment(string entryId);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void setCallListEntryCalledBack(string entryId, bool calledBack);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void clearCallListEntryCalledBack(string entryId);
    }

    #endregion Interface
}
