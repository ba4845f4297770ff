/*
 * Declares the remote request contract for system information, published under
 * ucp.v30.requests.system with value translation version 30. It lists a user's permission
 * settings, requests a single permission by name, and reads the global line configuration, server
 * version string, web server configuration and time zone id. Every operation may throw
 * UciException.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.util;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	[RpcValueTranslation(version=30), RpcInterface("ucp.v30.requests.system"), UciService("ucp.v30.requests.system")]
	public interface UciSystemRequests
	{
		/// <summary>
		/// The returned raw List holds PermissionSetting values for userId, as the Signature
		/// attribute records.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("(Ljava/lang/String;)Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/PermissionSetting;>;")]
		List getPermissions(string userId);

		/// <summary>
		/// Returns a bool answer for the named permission.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		bool requestPermission(string permission);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		GlobalLineConfiguration getGlobalLineConfiguration();

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string getServerVersion();

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		WebServerConfiguration getWebServerConfiguration();

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string getTimeZoneId();
	}
}
