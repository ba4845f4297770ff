/*
 * Declares the remote request contract for redirect settings, published under
 * ucp.v30.requests.redirect with value translation version 30. Settings are listed by type and id
 * with a sort property and direction, and written back one at a time or as a list. Every operation
 * may throw UciException.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using IKVM.Attributes;
using java.util;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	[RpcValueTranslation(version=30), RpcInterface("ucp.v30.requests.redirect"), UciService("ucp.v30.requests.redirect")]
	public interface UciRedirectRequests
	{
		/// <summary>
		/// The Signature attribute records that the result is a List of RedirectSetting, and it
		/// spells out the enum types of type, orderBy and orderDirection.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("(Lde/cyteren/integration/uci/java/v30/values/RedirectSettingType;Ljava/lang/String;Lde/cyteren/integration/uci/java/v30/values/RedirectSettingProperties;Lde/cyteren/integration/uci/java/v30/values/OrderDirection;)Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/RedirectSetting;>;")]
		List getRedirectSettings(RedirectSettingType type, string id, RedirectSettingProperties orderBy, OrderDirection orderDirection);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void setRedirectSetting(RedirectSetting setting);

		/// <summary>
		/// settings is a raw List whose elements are RedirectSetting, matching what
		/// getRedirectSettings returns.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/RedirectSetting;>;)V")]
		void setRedirectSettings(List settings);
	}
}
