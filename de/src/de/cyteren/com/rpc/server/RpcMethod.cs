/*
 * Describes one server-side RPC method: its reflected Java method, name, owning RPC interface,
 * required auth token type and file translator, plus a reflective invoke.
 */
using java.lang.annotation;
using java.lang.reflect;
using java.util;
using IKVM.Attributes;
using java.lang;

namespace de.cyteren.com.rpc.server
{
    public interface RpcMethod
    {
        Method getMethod();
        /// <summary>
        /// Bounded to RpcAuthToken subtypes.
        /// </summary>
        [Signature("()Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
        Class getRequiredAuthType();
        string getName();
        /// <summary>
        /// The declared exceptions cover bad arguments, an inaccessible method, and an exception
        /// thrown inside the target, which arrives wrapped in InvocationTargetException.
        /// </summary>
        [Throws(new string[] { "java.lang.IllegalArgumentException", "java.lang.IllegalAccessException", "java.lang.reflect.InvocationTargetException" })]
        object invoke(object[] args);
        [Signature("()Ljava/lang/Class<*>;")]
        Class getRpcInterface();
        de.cyteren.com.rpc.common.valuetranslation.FileTranslator getFileTranslator();
    }
}
