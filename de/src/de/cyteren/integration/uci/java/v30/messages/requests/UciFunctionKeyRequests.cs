/*
 * Declares the function key requests under ucp.v30.requests.functionKey, with value translation
 * version 30. The keys can be read as a list, or found through search methods that take a searchId
 * string and return a FunctionKeySearchResult. terminateSearchRequest also takes a searchId. The
 * per-key lookups take a key string and return redirect settings, contact info, call info or an
 * image. pressKey sends a key with a variable data sequence.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.types;
using System.Collections.Generic;
using j = java.lang;

#pragma warning disable 1591

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	[UciServiceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/integration/uci/java/v30/UciService;",
		"value",
		"ucp.v30.requests.functionKey"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.functionKey"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcValueTranslationAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValueTranslation;",
		"version",
		30
	})]
	public interface UciFunctionKeyRequests
	{
		// Returns a raw List typed as FunctionKey. getAllFunctionKeys instead returns one
		// FunctionKeySearchResult and takes no searchId.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/FunctionKey;>;")]
		global::java.util.List getFunctionKeys();
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		global::de.cyteren.integration.uci.java.v30.types.FunctionKeySearchResult getAllFunctionKeys();
		
		// Each search method takes a caller-supplied searchId string. terminateSearchRequest takes
		// a parameter with the same name.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		global::de.cyteren.integration.uci.java.v30.types.FunctionKeySearchResult searchFunctionKeys(string query, string searchId);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		global::de.cyteren.integration.uci.java.v30.types.FunctionKeySearchResult searchFunctionKeysByJabberId(string jabberId, string searchId);

		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		global::de.cyteren.integration.uci.java.v30.types.FunctionKeySearchResult searchFunctionKeysByEmail(string email, string searchId);
		
		// aid is a java.lang.Integer, a reference type that can hold null, unlike a C# int.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		global::de.cyteren.integration.uci.java.v30.types.FunctionKeySearchResult searchFunctionKeysByAccountId(j::Integer aid, string searchId);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void terminateSearchRequest(string searchId);
		
		// dataSeq is a C# params object array. Calling pressKey with only a key passes an empty
		// array. Calling it with key, "a", 5 passes a two-element array.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		void pressKey(string key, params object[] dataSeq);
		
		// Per the signature, the elements are RedirectSetting.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		[global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/String;)Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/Redirec" +
			"tSetting;>;")]
		global::java.util.List getRedirectSettingsForKey(string key);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		ContactInfo getContactInfoForKey(string key);
		
		// Per the signature, the elements are CallInfo. getContactInfoForKey, by contrast, returns
		// a single ContactInfo.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		[global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/String;)Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/CallInfo" +
			";>;")]
		global::java.util.List getCallInfoForKey(string key);
		
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"de.cyteren.integration.uci.java.v30.exceptions.UciException"
		})]
		global::de.cyteren.integration.uci.java.v30.types.Image getImageForKey(string key);
	}
}
