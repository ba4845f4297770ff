/*
 * Version 30 phone events under ucp.v30.events.phone, all asynchronous: a soft phone registration,
 * changes to the set of phones, and a change of primary phone.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;
using List = java.util.List;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
    [UciService("ucp.v30.events.phone")]
    [RpcInterface("ucp.v30.events.phone")]
    [RpcValueTranslation(version = 30)]
    public interface UciPhoneEvents
    {
        [RpcAsynchronous]
        void newSoftPhoneRegisteredEvent(SoftPhoneRegistrationInfo registrationInfo);

        /// <summary>
        /// Passes phone ids as strings, not phone objects.
        /// </summary>
        [RpcAsynchronous]
        [Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
        void phonesChangedEvent(List phoneIds);

        /// <summary>
        /// Takes the single id of the new primary phone.
        /// </summary>
        [RpcAsynchronous]
        void primaryPhoneChangedEvent(string phoneId);
    }
}
