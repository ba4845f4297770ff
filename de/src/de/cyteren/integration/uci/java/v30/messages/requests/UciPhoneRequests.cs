/*
 * Declares the remote request contract for phone settings, published under ucp.v30.requests.phone
 * with value translation version 30. It reads the phone ids and reads or sets the primary phone
 * and the display number id. It also toggles call waiting indication and checks or registers a SIP
 * phone from a SoftPhoneSetting, with or without push notification settings. Every operation may
 * throw UciException.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.util;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	[RpcValueTranslation(version=30), RpcInterface("ucp.v30.requests.phone"), UciService("ucp.v30.requests.phone")]
	public interface UciPhoneRequests
	{
		/// <summary>
		/// The Signature attribute records that the raw List returned here holds String phone ids.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		List getPhoneIds();

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string getPrimaryPhoneId();

		/// <summary>
		/// phoneId is passed as a String, in the same form as the ids returned by getPhoneIds.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void setPrimaryPhoneId(string phoneId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string getDisplayNumberId();

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void setDisplayNumberId(string displayNumberId);

		/// <summary>
		/// The returned raw List holds PhoneNumber values, as the Signature attribute records.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/PhoneNumber;>;")]
		List getAvailableDisplayNumbers();

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		bool getCallWaitingIndication();

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void setCallWaitingIndication(bool enabled);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		bool isSipPhoneInUse(SoftPhoneSetting setting);

		/// <summary>
		/// Returns a SoftPhoneConfig for the given setting, and isSipPhoneInUse takes the same
		/// SoftPhoneSetting type.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		SoftPhoneConfig registerSipPhone(SoftPhoneSetting setting);

		/// <summary>
		/// Same as registerSipPhone, but also takes a PushNotificationSetting.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		SoftPhoneConfig registerSipPhoneWithPushNotifications(SoftPhoneSetting setting, PushNotificationSetting pushSetting);

		/// <summary>
		/// Unlike the other list methods here, this one carries no Signature attribute, so its
		/// element type is not recorded on the declaration.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		List getAvailableServerAddresses();
	}
}
