/*
 * Holds the single object produced while an XML-RPC document is parsed: each create method builds
 * an incoming request, response or fault response and stores it, and getBuildResult returns it
 * afterwards.
 */
namespace de.cyteren.com.rpc.xmlrpc.http;

public class HttpXmlRpcObjectBuilder : global::java.lang.Object, XmlRpcObjectBuilder
{
    [global::IKVM.Attributes.LineNumberTableAttribute(16)]
    public HttpXmlRpcObjectBuilder() {}
    
    /// <summary>
    /// Each create call overwrites this field, so only the last object built is kept, and it stays
    /// null if no create method was called.
    /// </summary>
    private global::de.cyteren.com.rpc.xmlrpc.http.XmlRpcObject buildResult;
    
    [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 167, 109 })]
    public virtual void createIncomingRequest(string method, object[] @params) {
        buildResult = global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcRequest.createIncomingRequest(method, @params);
    }
    
    [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 175, 108 })]
    public virtual void createIncomingResponse(object returnValue) {
        buildResult = global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcResponse.createIncomingResponse(returnValue);
    }
    
    [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 184, 109 })]
    public virtual void createIncomingFaultResponse(int faultCode, string faultString) {
        buildResult = global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcResponse.createIncomingFaultResponse(faultCode, faultString);
    }
    
    public virtual global::de.cyteren.com.rpc.xmlrpc.http.XmlRpcObject getBuildResult() {
        return buildResult;
    }
}
