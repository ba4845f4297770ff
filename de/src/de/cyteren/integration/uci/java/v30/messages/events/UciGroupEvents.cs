/*
 * Version 30 event interface ucp.v30.events.group with one asynchronous method.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;
using List = java.util.List;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
    [UciService("ucp.v30.events.group")]
    [RpcInterface("ucp.v30.events.group")]
    [RpcValueTranslation(version = 30)]
    public interface UciGroupEvents
    {
        /// <summary>
        /// Carries a list of GroupSetting objects, as recorded in its Java generic signature.
        /// </summary>
        [RpcAsynchronous]
        [Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/GroupSetting;>;)V")]
        void groupSettingsChanged(List groupSettings);
    }
}
