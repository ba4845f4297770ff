/*
 * Declares the FMC phone requests under ucp.v30.requests.fmcPhone, with value translation version
 * 30. Saving and deleting both take a whole FmcPhone object rather than an id. Reading returns a
 * raw java.util.List that the Java signature types as FmcPhone. Each method declares UciException.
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
		"ucp.v30.requests.fmcPhone"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.fmcPhone"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcValueTranslationAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValueTranslation;",
		"version",
		30
	})]
	public interface UciFmcPhoneRequests
	{
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void saveFmcPhone(global::de.cyteren.integration.uci.java.v30.types.FmcPhone fp);
		
		// Deletion takes a full FmcPhone rather than a key, so the caller passes an object such as
		// one read through getFmcPhones.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void deleteFmcPhone(global::de.cyteren.integration.uci.java.v30.types.FmcPhone fp);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/FmcPhone;>;")]
		global::java.util.List getFmcPhones();
	}
}
