/*
 * Version 30 event interface ucp.v30.events.redirect with one asynchronous method. The name is
 * used for both the UCI service and the RPC interface.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;
using List = java.util.List;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
    [UciService("ucp.v30.events.redirect")]
    [RpcInterface("ucp.v30.events.redirect")]
    [RpcValueTranslation(version = 30)]
    public interface UciRedirectEvents
    {
        /// <summary>
        /// Carries a list of RedirectSetting objects, per its Java generic signature.
        /// </summary>
        [RpcAsynchronous]
        [Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/RedirectSetting;>;)V")]
        void redirectSettingsChanged(List redirectSettings);
    }
}
