/*
 * Declares the CCBS requests exposed as ucp.v30.requests.ccbscall, with value translation version
 * 30. The methods remove an entry by id, request CCBS for a phone, and read either the account
 * state or every CcbsCall. Each one declares UciException through ThrowsAttribute. The single list
 * result is a raw java.util.List typed only by its Java signature.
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
		"ucp.v30.requests.ccbscall"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.ccbscall"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcValueTranslationAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValueTranslation;",
		"version",
		30
	})]
	public interface UciCcbsCallRequests
	{
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void removeAvailableCcbs(string id);
		
		// Takes a phone string and answers with a plain bool rather than an id.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		bool ccbs(string phone);
		
		// Returns one CcbsAccountState from the values package rather than a list.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState getCcbsAccountState();
		
		// Per the signature, the elements are CcbsCall.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/CcbsCall;>;")]
		global::java.util.List getAllCcbsCalls();
	}
}
