/*
 * Declares the fax list requests under ucp.v30.requests.faxList, with automaticFileTransfer true
 * next to version 30 in value translation. A caller fetches a filtered, ordered FaxList, then
 * addresses entries by string for a file URL, a java.io.File, deletion, or a move to another
 * FaxListEntryFolder. Each batch form takes a raw List of strings plus the same extra arguments as
 * its single form.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.values;
using System.Collections.Generic;
using System;
using j = java.lang;

#pragma warning disable 1591

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	[UciServiceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/integration/uci/java/v30/UciService;",
		"value",
		"ucp.v30.requests.faxList"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.faxList"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcValueTranslationAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValueTranslation;",
		"version",
		30,
		"automaticFileTransfer",
		true
	})]
	public interface UciFaxListRequests
	{
		// Follows the same short-name pattern as getCallList. It takes two Dates af and ef, a
		// FaxListEntryFolder flf, query text, FaxListEntryProperties fl, OrderDirection od and the
		// ints os and c, and returns one FaxList.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		global::de.cyteren.integration.uci.java.v30.types.FaxList getFaxList(global::java.util.Date af, global::java.util.Date ef, FaxListEntryFolder flf, string query, FaxListEntryProperties fl, OrderDirection od, int os, int c);
		
		// getFaxFileUrl returns a string, while getFaxFile returns a java.io.File. Their
		// parameters are named id and uuid respectively.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		string getFaxFileUrl(string id);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		global::java.io.File getFaxFile(string uuid);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void deleteFaxListEntry(string uuid);
		
		// Per the signature, the elements are strings. This is the batch form of
		// deleteFaxListEntry.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		[global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;)V")]
		void deleteFaxListEntries(global::java.util.List uuid);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void moveFaxListEntry(string uuid, global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder fl);
		
		// One FaxListEntryFolder argument serves the whole raw List of uuid strings.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		[global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;Lde/cyteren/integration/uci/java/v30/values/FaxLi" +
			"stEntryFolder;)V")]
		void moveFaxListEntries(global::java.util.List uuid, global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder fl);
	}
}
