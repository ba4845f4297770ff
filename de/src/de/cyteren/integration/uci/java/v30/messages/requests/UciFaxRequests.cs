/*
 * Declares the fax sending requests under ucp.v30.requests.fax, with automaticFileTransfer true
 * next to version 30 in value translation. Faxes are referred to by string ids: getFaxIds returns
 * a list of them, and getFaxState takes one. sendFax and sendFaxAsync take the same number,
 * sender, cover file and fax file, and differ in return type and in the RpcAsynchronous marker.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.types;
using System.Collections.Generic;

#pragma warning disable 1591

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	[UciServiceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/integration/uci/java/v30/UciService;",
		"value",
		"ucp.v30.requests.fax"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.fax"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcValueTranslationAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValueTranslation;",
		"version",
		30,
		"automaticFileTransfer",
		true
	})]
	public interface UciFaxRequests
	{
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		[global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
		global::java.util.List getFaxIds();
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		Fax getFaxState(string id);
		
		// Returns a string, while sendFaxAsync takes the same parameters and returns void.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		string sendFax(string number, string sender, global::java.io.File coverFile, global::java.io.File faxFile);
		
		// This is the only method in this interface marked RpcAsynchronous. It still declares
		// UciException as well.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		[global::de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute(new object[] {
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcAsynchronous;"
		})]
		void sendFaxAsync(string number, string sender, global::java.io.File coverFile, global::java.io.File faxFile);
	}
}
