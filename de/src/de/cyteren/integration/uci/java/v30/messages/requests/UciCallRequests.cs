/*
 * Declares the live call control requests under ucp.v30.requests.call, with value translation
 * version 30 and no automaticFileTransfer. Most methods name a call by a string id, while hold,
 * switchPhone, monitor and callVoicemailBox take only a phone string. The methods that place a
 * call return a string, and the rest return void or a value object. They group into placing and
 * inspecting calls, answering, holding and resuming, conferencing, forwarding and transferring,
 * voicemail box handling, consultation calls, and DTMF and per-call data. Every method declares
 * UciException.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using System.Collections.Generic;

#pragma warning disable 1591

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	[UciServiceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/integration/uci/java/v30/UciService;",
		"value",
		"ucp.v30.requests.call"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.call"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcValueTranslationAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValueTranslation;",
		"version",
		30
	})]
	public interface UciCallRequests
	{
		// Returns a raw List that the Java signature types as String.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		[global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
		global::java.util.List getCallIds();
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		global::de.cyteren.integration.uci.java.v30.types.Call getCallState(string id);
		
		// placeCallWithPhone and placeCallWithNumber both take three strings and return a string.
		// Only the name of the first parameter, phone or number, differs.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		string placeCallWithPhone(string phone, string accountUuid, string num);

		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		string placeCallWithNumber(string number, string accountUuid, string num);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void hangupCall(string id);
		
		// hold takes a phone string, while resume takes an id and calledNumber. The two do not
		// identify the call the same way.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void hold(string phone);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void resume(string id, string calledNumber);
		
		// accept, acceptWithContext and acceptCallElsewhere all take id and calledNumber.
		// acceptWithContext adds one more string, context.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void accept(string id, string calledNumber);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void acceptWithContext(string id, string calledNumber, string context);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void acceptCallElsewhere(string id, string calledNumber);
		
		// ids is a raw List typed by the signature as strings. One accountUuid applies to the
		// whole set.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		[global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;Ljava/lang/String;)V")]
		void conference(global::java.util.List ids, string accountUuid);
		
		// forward and transfer have identical parameters (id, phone), so only the method name
		// distinguishes the two operations.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void forward(string id, string phone);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void transfer(string id, string phone);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void switchPhone(string phone);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void monitor(string phone);
		
		// comment is a third free string after id and phone. All three are positional strings.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void parkAndOrbit(string id, string phone, string comment);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void callVoicemailBox(string phone);
		
		// Takes two strings of the same type, phone and aPhone, so their order is not checked by
		// the compiler.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void grabVoicemailBoxCallerWithPhone(string phone, string aPhone);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void transferToVoicemailBox(string id, string phone);
		
		// Returns void despite its get prefix, so it hands no state back to the caller.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void getCurrentMessageWaitingState();
		
		// Spells the type out as System.String, which is the same type as string in the other
		// methods.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void playDtmf(System.String id, System.String digits);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		global::de.cyteren.integration.uci.java.v30.types.Image getImageOfHash(string hash);
		
		// Takes four positional strings, id, accountUuid, phone and cnum, and returns a string.
		// Swapping any two still compiles, so the argument order has to be checked by eye.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		string placeConsultationCallWithPhone(string id, string accountUuid, string phone, string cnum);
		
		// Takes a single id named consultationCallId, while transferToConferenceConsultationCall
		// takes one named id.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void transferConsultationCall(string consultationCallId);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void transferToConferenceConsultationCall(string id);
		
		// callId, key and data are all strings, so the compiler does not catch a mix-up of their
		// order.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void setCallData(string callId, string key, string data);
	}
}
