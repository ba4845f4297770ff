/*
 * Declares the remote request contract for user state, published under ucp.v30.requests.userState
 * with value translation version 30 and automatic file transfer. It reads the caller's own state
 * and name, reads call info, redirect settings and user states of other accounts by integer id,
 * and keeps a set of subscribed accounts. It also sets do-not-disturb and the chat presence
 * message, and reads or sets the avatar image. Every operation may throw UciException.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.io;
using java.util;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	/// <summary>
	/// automaticFileTransfer is switched on here, and setAvatarImageFile is the method in this
	/// contract that takes a java.io.File.
	/// </summary>
	[RpcValueTranslation(version=30, automaticFileTransfer=true), RpcInterface("ucp.v30.requests.userState"), UciService("ucp.v30.requests.userState")]
	public interface UciUserStateRequests
	{
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		UserState getUserState();

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("(I)Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/CallInfo;>;")]
		List getCallInfoByAccountId(int accountId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("(I)Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/RedirectSetting;>;")]
		List getRedirectSettingsByAccountId(int accountId);

		/// <summary>
		/// accountIds is a List of Integer, and the subscribe flag lets the same call also add
		/// these accounts to the subscriptions that getSubscribedAccountIds reports.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("(Ljava/util/List<Ljava/lang/Integer;>;Z)Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/UserState;>;")]
		List getUserStatesByAccountId(List accountIds, bool subscribe);

		/// <summary>
		/// Takes the same List of Integer account ids as getUserStatesByAccountId.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("(Ljava/util/List<Ljava/lang/Integer;>;)V")]
		void unsubscribeUserStatesByAccountId(List accountIds);

		/// <summary>
		/// Has no parameters and clears every subscribed account in one call, where
		/// unsubscribeUserStatesByAccountId removes only the listed ones.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void unsubscribeAllUserStates();

		/// <summary>
		/// Returns the currently subscribed account ids as a List of Integer.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("()Ljava/util/List<Ljava/lang/Integer;>;")]
		List getSubscribedAccountIds();

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void setDoNotDisturbSetting(bool enabled);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void setChatPresenceMessage(string message);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		Image getAvatarImage();

		/// <summary>
		/// setAvatarImage takes an Image value, while setAvatarImageFile takes a java.io.File.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void setAvatarImage(Image image);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void setAvatarImageFile(File file);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string getUserName();
	}
}
