/*
 * Declares the conference-call request contract registered under ucp.v30.requests.conferencecall.
 * Each method takes string identifiers, sometimes with a flag or a phone number, and each declares
 * UciException. Per-call operations are keyed by callId, and room-wide ones by roomId. Two methods
 * return lists; the rest return nothing, so a failure can only surface as an exception. No state
 * is kept here: the interface only fixes the names and parameter shapes that an implementation and
 * its callers must agree on.
 */
namespace de.cyteren.integration.uci.java.v30.ucp.messages.requests
{

	/// <summary>
	/// The service name appears in both attributes and in both SERVICE_NAME constants below, so a
	/// rename must change all four copies together. Each attribute array carries the annotation's
	/// type descriptor, the element name "value" and the name string.
	/// </summary>
	[global::de.cyteren.integration.uci.java.v30.UciServiceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/integration/uci/java/v30/UciService;",
		"value",
		"ucp.v30.requests.conferencecall"}), global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.conferencecall"})]
	public interface UcpConferenceCallRequests
	{
		// The IKVM Throws attribute records UciException as a declared checked exception, so Java
		// callers must handle it. Every method in this interface carries the same declaration.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void hangupCall(string callId);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void transferToConference(string callId, string roomId);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void joinToConference(string callId, string roomId);
		// The bool selects between the two states, so one method covers both directions.
		// listenToConference below follows the same pattern for a single call.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void muteToConference(string callId, bool mute);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void listenToConference(string callId, bool listen);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void wantToTalkToConference(string callId);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void callNumberToConference(string roomId, string number);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void leaveConference(string roomId);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void quitConference(string roomId);
		// The Signature attribute keeps the generic type that the raw java.util.List loses: the
		// elements are String, so .NET callers cast each entry.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		global::java.util.List getAllConferences();
		// Per the Signature attribute, the elements here are ConferenceCall objects, not strings
		// as in getAllConferences.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;)Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/ConferenceCall;>;")]
		global::java.util.List getAllConferenceCallsInRoom(string roomId);
		// This method and the next two take only roomId and no flag, so the room mode is chosen by
		// which method is called rather than by an argument.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void allHearInRoom(string roomId);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void allCanSpeakInRoom(string roomId);
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void onlyOneCanSpeakInRoom(string roomId);
		// Takes the conference id first and the call id second. Both are strings, so swapping them
		// still compiles.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void startManagedConferenceById(string conferenceId, string callId);

		const string SERVICE_NAME = "ucp.v30.requests.conferencecall";
		// Repeats SERVICE_NAME in a nested static class marked HideFromJava, so .NET code can
		// reach it without Java seeing an extra member. Keep its value equal to the interface
		// constant.
		[global::IKVM.Attributes.HideFromJava]
		static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.requests.conferencecall";
		}

	}
}
