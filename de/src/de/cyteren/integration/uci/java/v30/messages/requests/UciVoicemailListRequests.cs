/*
 * Declares the remote request contract for voicemail, published under
 * ucp.v30.requests.voicemailList with value translation version 30 and automatic file transfer. It
 * pages voicemail entries by date range, mailbox, folder and sort order. Entries can be deleted or
 * moved to another folder, one or many at a time, and their files fetched as a URL or a
 * java.io.File. It lists mailboxes and places calls to a mailbox or a single voicemail, using
 * either a number or a phone id. Every operation may throw UciException.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using IKVM.Attributes;
using java.io;
using java.util;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	[RpcValueTranslation(version=30, automaticFileTransfer=true), RpcInterface("ucp.v30.requests.voicemailList"), UciService("ucp.v30.requests.voicemailList")]
	public interface UciVoicemailListRequests
	{
		/// <summary>
		/// mailboxId and folder narrow the entries, orderBy and orderDirection sort them, and
		/// offset with count pick a window of the result.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		VoicemailList getVoicemailList(Date from, Date to, string mailboxId, VoicemailListEntryFolder folder, VoicemailListEntryProperties orderBy, OrderDirection orderDirection, int offset, int count);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void deleteVoicemailListEntry(string entryId);

		/// <summary>
		/// entryIds is a List of String, as the Signature attribute records.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		void deleteVoicemailListEntries(List entryIds);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void moveVoicemailListEntry(string entryId, VoicemailListEntryFolder folder);

		/// <summary>
		/// Moves every listed entry id into the one target folder given by folder.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("(Ljava/util/List<Ljava/lang/String;>;Lde/cyteren/integration/uci/java/v30/values/VoicemailListEntryFolder;)V")]
		void moveVoicemailListEntries(List entryIds, VoicemailListEntryFolder folder);

		/// <summary>
		/// getVoicemailFileUrl returns a String, while getVoicemailFile returns a java.io.File
		/// through the automatic file transfer set on this interface.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string getVoicemailFileUrl(string entryId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		File getVoicemailFile(string entryId);

		/// <summary>
		/// Returns a List of Mailbox, whose ids are the mailboxId values taken by getVoicemailList
		/// and the call methods.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/Mailbox;>;")]
		List getMailboxes();

		/// <summary>
		/// The four call methods pair a target (a mailbox id or a voicemail id) with a destination
		/// (a number string or a phone id).
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void callMailboxWithNumber(string mailboxId, string number);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void callMailboxWithPhone(string mailboxId, string phoneId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void callVoicemailWithNumber(string voicemailId, string number);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void callVoicemailWithPhone(string voicemailId, string phoneId);
	}
}
