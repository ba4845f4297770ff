/*
 * Receives parsed XML-RPC messages through one callback per kind: request, response or fault.
 */
using IKVM.Attributes;
using java.lang;

namespace de.cyteren.com.rpc.xmlrpc
{
    public interface XmlRpcObjectBuilder
    {
        void createIncomingRequest(string methodName, object[] pieces);
        void createIncomingResponse(object response);
        void createIncomingFaultResponse(int faultCode, string faultString);
    }
}
