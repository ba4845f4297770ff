/*
 * Declares the call list requests under ucp.v30.requests.callList, with value translation version
 * 30. A caller reads a filtered, ordered CallList or the redial list, then acts on single entries
 * by a uuid string. The comment and called-back flag each have a set method and a separate clear
 * method. Every method declares UciException.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using j = java.lang;
using System.Collections.Generic;


#pragma warning disable 1591

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	[UciServiceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/integration/uci/java/v30/UciService;",
		"value",
		"ucp.v30.requests.callList"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.callList"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcValueTranslationAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValueTranslation;",
		"version",
		30
	})]
	public interface UciCallListRequests
	{
		// The short parameter names are kept as declared. af and ef are java.util.Date values. ds,
		// fs, pl and od are types from the values package, query is a string, and os and c are
		// plain ints. The result is one CallList object rather than a list.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		global::de.cyteren.integration.uci.java.v30.types.CallList getCallList(global::java.util.Date af, global::java.util.Date ef, global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection ds, global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult fs, string query, global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties pl, global::de.cyteren.integration.uci.java.v30.values.OrderDirection od, int os, int c);
		
		// Takes no filter arguments. Per the signature, the elements are CallListEntry.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		[global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/CallListEntry;>;")]
		global::java.util.List getRedialList();
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void deleteCallListEntry(string uuid);
		
		// This is the batch form of deleteCallListEntry. It takes a raw List that the signature
		// types as strings, despite the singular parameter name uuid.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		[global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;)V")]
		void deleteCallListEntries(global::java.util.List uuid);
		
		// This is the only entry method here that returns a string. Its three string arguments are
		// positional, so swapping two still compiles.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		string placeCallbackCallWithPhone(string uuid, string phone, string calledNumber);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void setCallListEntryComment(string uuid, string comment);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void clearCallListEntryComment(string uuid);
		
		// Takes the flag as a plain bool. clearCallListEntryCalledBack is a separate method that
		// takes no value at all.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void setCallListEntryCalledBack(string uuid, bool v);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void clearCallListEntryCalledBack(string uuid);
	}
}
