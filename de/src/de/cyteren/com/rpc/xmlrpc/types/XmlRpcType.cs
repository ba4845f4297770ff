/*
 * Maps an XML-RPC type and reports the Java class it corresponds to.
 */
using IKVM.Attributes;
using java.lang;

using Type = java.lang.reflect.Type;

namespace de.cyteren.com.rpc.xmlrpc.types
{
    public interface XmlRpcType
    {
        [Signature("()Ljava/lang/Class<*>;")]
        Class getJavaType();
    }
}
