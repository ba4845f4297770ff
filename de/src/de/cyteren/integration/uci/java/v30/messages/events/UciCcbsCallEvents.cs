/*
 * Version 30 CCBS events under ucp.v30.events.ccbscall, delivered asynchronously: the CCBS state
 * of a single call and the CCBS state at account level.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
    [UciService("ucp.v30.events.ccbscall")]
    [RpcInterface("ucp.v30.events.ccbscall")]
    [RpcValueTranslation(version = 30)]
    public interface UciCcbsCallEvents
    {
        [RpcAsynchronous]
        void receiveCcbsCallState(de.cyteren.integration.uci.java.v30.types.CcbsCall ccbsCall);

        /// <summary>
        /// The account state type comes from the values package rather than the types package.
        /// </summary>
        [RpcAsynchronous]
        void receiveCcbsAccountState(de.cyteren.integration.uci.java.v30.values.CcbsAccountState accountState);
    }
}
