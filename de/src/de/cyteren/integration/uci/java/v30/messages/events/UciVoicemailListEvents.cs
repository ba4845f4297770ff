/*
 * Declares the voicemail list event contract under the RPC name ucp.v30.events.voicemailList. Both
 * the RpcInterface and UciService attributes build that name from the same four string pieces, so
 * they carry the same value. All three methods return void and carry RpcAsynchronous, with value
 * translation version 30. Two of them take a raw java.util.List whose element type is given only
 * by the Java generic signature attached beside it.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

#pragma warning disable 1591

namespace de.cyteren.integration.uci.java.v30.messages.events
{
	/// <summary>
	/// Each attribute array holds a leading byte marker, then the Java annotation type descriptor,
	/// then name/value pairs. Here the single pair is value with the joined service name.
	/// </summary>
	[global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.events" +
		".voic" +
		"email" +
		"List"
	})]
	[UciServiceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/integration/uci/java/v30/UciService;",
		"value",
		"ucp.v30.events" +
		".voic" +
		"email" +
		"List"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcValueTranslationAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValueTranslation;",
		"version",
		30
	})]
	public interface UciVoicemailListEvents
	{
		[global::de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute(new object[] {
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcAsynchronous;"
		})]
		void newVoicemailListEntry(global::de.cyteren.integration.uci.java.v30.types.VoicemailListEntry vle);
		
		// Per the signature, the elements are strings.
		[global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;)V")]
		[global::de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute(new object[] {
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcAsynchronous;"
		})]
		void deletedVoicemailListEntries(global::java.util.List l);
		
		// Per the signature, the elements are VoicemailListEntryMovedData.
		[global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/VoicemailListEntryMovedData;>;)V" +
			"")]
		[global::de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute(new object[] {
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcAsynchronous;"
		})]
		void movedVoicemailListEntries(global::java.util.List l);
	}
}
