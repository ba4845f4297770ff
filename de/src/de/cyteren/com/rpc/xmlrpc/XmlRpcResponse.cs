/*
 * A parsed XML-RPC response: either a fault with a code and message, or a result.
 */
using java.lang.annotation;
using IKVM.Attributes;
using java.lang;

namespace de.cyteren.com.rpc.xmlrpc
{
    public interface XmlRpcResponse
    {
        bool isFault();
        string getFaultMessage();
        int getFaultCode();
        object getResult();
    }
}
