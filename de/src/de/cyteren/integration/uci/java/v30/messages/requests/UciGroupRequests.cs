/*
 * Declares the group setting requests under ucp.v30.requests.group, with value translation version
 * 30. The settings are read as a raw List that the Java signature types as GroupSetting. They are
 * written either one at a time or as a list of the same type. Every method declares UciException.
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
		"ucp.v30.requests.group"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.group"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcValueTranslationAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValueTranslation;",
		"version",
		30
	})]
	public interface UciGroupRequests
	{
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/GroupSetting;>;")]
		global::java.util.List getGroupSettings();
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void setGroupSetting(global::de.cyteren.integration.uci.java.v30.types.GroupSetting gs);
		
		// Takes a raw List that the signature types as GroupSetting, the same element type that
		// getGroupSettings returns.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/GroupSetting;>;)V")]
		void setGroupSettings(global::java.util.List gs);
	}
}
