/*
 * An object that serializes itself to an XML-RPC XML string.
 */
using de.cyteren.com.rpc.xmlrpc.types;
using IKVM.Attributes;
using java.lang;

namespace de.cyteren.com.rpc.xmlrpc.http
{
    public interface XmlRpcObject
    {
        string toXml();
    }
}
