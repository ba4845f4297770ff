/*
 * Version 30 user state events under ucp.v30.events.userState, all asynchronous: a changed user
 * state and the removal of an account.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
    [UciService("ucp.v30.events.userState")]
    [RpcInterface("ucp.v30.events.userState")]
    [RpcValueTranslation(version = 30)]
    public interface UciUserStateEvents
    {
        [RpcAsynchronous]
        void userStateChanged(UserState userState);

        /// <summary>
        /// The account id is a primitive int, so it cannot be null.
        /// </summary>
        [RpcAsynchronous]
        void accountRemoved(int accountId);
    }
}
