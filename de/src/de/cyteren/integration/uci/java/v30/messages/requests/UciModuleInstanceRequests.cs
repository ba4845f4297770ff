/*
 * Declares the module instance requests. The RpcInterface name joins three pieces into
 * ucp.v30.requests.modules, the same literal the UciService attribute carries. Module instances
 * are addressed by raw Lists of uuid strings. State can be set for such a list. Subscriptions can
 * be made for a list, listed, dropped for a list, or dropped all at once. Every method declares
 * UciException.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using System.Collections.Generic;
using j = java.lang;


#pragma warning disable 1591

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	[global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests." +
		"modu" +
		"les"
	})]
	[UciServiceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/integration/uci/java/v30/UciService;",
		"value",
		"ucp.v30.requests.modules"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcValueTranslationAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValueTranslation;",
		"version",
		30
	})]
	public interface UciModuleInstanceRequests
	{
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/ModuleInstance;>;")]
		global::java.util.List getModuleInstances();
		
		// state is a java.lang.Boolean reference, so it can hold null. One state value is passed
		// for the whole uuid list.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;Ljava/lang/Boolean;)V")]
		void setModuleInstanceState(global::java.util.List uuid, j::Boolean state);
		
		// Returns a raw List typed as ModuleInstance, whereas unsubscribeFromModuleInstanceState
		// returns void.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;)Ljava/util/List<Lde/cyteren/integration/uci/java" +
			"/v30/types/ModuleInstance;>;")]
		global::java.util.List subscribeForModuleInstanceState(global::java.util.List uuid);
		
		// Per the signature, the elements are String.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
		global::java.util.List getSubscribedModuleInstanceUuids();
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;)V")]
		void unsubscribeFromModuleInstanceState(global::java.util.List uuid);
		
		// Takes no arguments, unlike unsubscribeFromModuleInstanceState, which takes a uuid list.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void unsubscribeFromAllModuleInstanceState();
	}
}
