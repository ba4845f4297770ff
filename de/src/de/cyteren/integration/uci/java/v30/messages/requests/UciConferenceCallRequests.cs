/*
 * Declares the conference requests under ucp.v30.requests.conferencecall, with value translation
 * version 30. Methods take a call id, a roomName string, or both. The per-call ones cover mute,
 * listen, talk requests, leaving and quitting. The room-wide ones set who may speak or hear.
 * transferToConference, joinToConference and startManagedConferenceById pair an id with a
 * roomName. The two list getters return raw Lists whose element types, String and ConferenceCall,
 * appear only in their Java signatures.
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
		"ucp.v30.requests.conferencecall"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.conferencecall"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcValueTranslationAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValueTranslation;",
		"version",
		30
	})]
	public interface UciConferenceCallRequests
	{
		// Has the same name and signature as UciCallRequests.hangupCall but is declared on a
		// separate RPC interface name.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void hangupCall(string id);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void transferToConference(string id, string roomName);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void joinToConference(string id, string roomName);
		
		// Takes the desired state as a bool. muteToConference and listenToConference each cover
		// both turning the state on and turning it off.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void muteToConference(string id, bool mute);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void listenToConference(string id, bool listen);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void wantToTalkToConference(string id);
		
		// Takes roomName first and number second. The other two-argument methods here put id first
		// and roomName second, and all are strings, so a swap compiles silently.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void callNumberToConference(string roomName, string number);
		
		// leaveConference and quitConference share the same signature, a single string id. Only
		// the name tells them apart.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void leaveConference(string id);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void quitConference(string id);
		
		// Per the signature, the elements are String.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
		global::java.util.List getAllConferences();
		
		// Per the signature, the elements are ConferenceCall for the given roomName.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/String;)Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/Conferenc" +
			"eCall;>;")]
		global::java.util.List getAllConferenceCallsInRoom(string roomName);
		
		// allHearInRoom, allCanSpeakInRoom and onlyOneCanSpeakInRoom each take only roomName and
		// return void. The mode is chosen by which method is called, not by an argument.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void allHearInRoom(string roomName);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void allCanSpeakInRoom(string roomName);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void onlyOneCanSpeakInRoom(string roomName);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void startManagedConferenceById(string id, string roomName);
	}
}
