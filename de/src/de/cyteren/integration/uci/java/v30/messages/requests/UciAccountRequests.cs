/*
 * Declares the account requests exposed as ucp.v30.requests.account. They cover avatar hash lookup
 * by login, the password-change flag and a user data search. Every method declares UciException
 * through ThrowsAttribute. The value translation attribute carries two name/value pairs, version
 * 30 and automaticFileTransfer true, unlike the call list and call interfaces below.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

#pragma warning disable 1591

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	[global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.account"
	})]
	[UciServiceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/integration/uci/java/v30/UciService;",
		"value",
		"ucp.v30.requests.account"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcValueTranslationAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValueTranslation;",
		"version",
		30,
		"automaticFileTransfer",
		true
	})]
	public interface UciAccountRequests
	{
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		string getAvatarImageHashByLogin(string login);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		bool getPasswordChangeRequired();
		
		// Per the signature, searchTypes holds UserDataSearchType values and the returned raw List
		// holds UserData. The C# types alone do not enforce either element type.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		[global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/String;Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/UserDataSe" +
			"archType;>;)Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/Use" +
			"rData;>;")]
		global::java.util.List searchUserData(string query, global::java.util.List searchTypes);
	}
}
