/*
 * Version 30 function key events, all asynchronous: the state of one key, a changed list of keys,
 * and the end of a search identified by its id.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;
using List = java.util.List;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
    [UciService("ucp.v30.events.functionKey")]
    [RpcInterface("ucp.v30.events.functionKey")]
    [RpcValueTranslation(version = 30)]
    public interface UciFunctionKeyEvents
    {
        /// <summary>
        /// Takes a single FunctionKey, whereas functionKeysChanged takes a List of them.
        /// </summary>
        [RpcAsynchronous]
        void receiveFunctionKeyState(de.cyteren.integration.uci.java.v30.types.FunctionKey functionKey);

        [RpcAsynchronous]
        [Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/FunctionKey;>;)V")]
        void functionKeysChanged(List functionKeys);

        /// <summary>
        /// Receives only the search id string.
        /// </summary>
        [RpcAsynchronous]
        void functionKeySearchTerminates(string searchId);
    }
}
