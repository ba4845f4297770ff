/*
 * Declares the module-instance contract registered as ucp.v30.requests.modules. It lists instances
 * and switches instances on or off by UUID. It also manages a subscription set on the
 * implementation side: subscribe adds UUIDs and returns a list of maps, the getter reports the
 * subscribed UUIDs, and two unsubscribe methods remove either some UUIDs or all of them. Every
 * method declares UciException.
 */
namespace de.cyteren.integration.uci.java.v30.ucp.messages.requests
{

	[global::de.cyteren.integration.uci.java.v30.UciServiceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/integration/uci/java/v30/UciService;",
		"value",
		"ucp.v30.requests.modules"}), global::de.cyteren.com.rpc.annotation.RpcInterfaceAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcInterface;",
		"value",
		"ucp.v30.requests.modules"})]
	public interface UcpModuleInstanceRequests
	{
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
		global::java.util.List getModuleInstances();
		// active is a boxed java.lang.Boolean, not a primitive bool, so it can be null. One value
		// applies to every UUID in the list.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;Ljava/lang/Boolean;)V")]
		void setModuleInstanceState(global::java.util.List instanceUuids, global::java.lang.Boolean active);
		// Returns List<Map<String,Object>>, while the unsubscribe methods return nothing.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
		global::java.util.List subscribeForModuleInstanceState(global::java.util.List instanceUuids);
		// Returns the UUID strings as a List<String>, the same element type that
		// subscribeForModuleInstanceState and unsubscribeFromModuleInstanceState take.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		global::java.util.List getSubscribedModuleInstanceUuids();
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		void unsubscribeFromModuleInstanceState(global::java.util.List instanceUuids);
		// Takes no arguments, in contrast to unsubscribeFromModuleInstanceState, which needs an
		// explicit UUID list.
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void unsubscribeFromAllModuleInstanceState();

		const string SERVICE_NAME = "ucp.v30.requests.modules";
		// Mirror of SERVICE_NAME hidden from Java; both values must stay equal.
		[global::IKVM.Attributes.HideFromJava]
		static class __Fields
		{
			public const string SERVICE_NAME = "ucp.v30.requests.modules";
		}

	}
}
