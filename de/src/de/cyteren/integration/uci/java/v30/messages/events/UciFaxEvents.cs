/*
 * Version 30 event interface ucp.v30.events.fax with one asynchronous method that reports a fax's
 * state. The same name is used for both the UCI service and the RPC interface.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
    [UciService("ucp.v30.events.fax")]
    [RpcInterface("ucp.v30.events.fax")]
    [RpcValueTranslation(version = 30)]
    public interface UciFaxEvents
    {
        [RpcAsynchronous]
        void receiveFaxState(de.cyteren.integration.uci.java.v30.types.Fax fax);
    }
}
