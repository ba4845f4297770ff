/*
 * Version 30 event interface ucp.v30.events.fmcphone with one asynchronous method.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;
using List = java.util.List;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
    [UciService("ucp.v30.events.fmcphone")]
    [RpcInterface("ucp.v30.events.fmcphone")]
    [RpcValueTranslation(version = 30)]
    public interface UciFmcPhoneEvents
    {
        /// <summary>
        /// Carries a list of FmcPhone objects, as its generic signature records, rather than a
        /// single phone.
        /// </summary>
        [RpcAsynchronous]
        [Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/FmcPhone;>;)V")]
        void fmcPhonesChangedEvent(List fmcPhones);
    }
}
