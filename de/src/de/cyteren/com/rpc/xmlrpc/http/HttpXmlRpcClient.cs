/*
 * Creates XML-RPC clients that address servers by URL, through three factories that set a default
 * server, a callback server, or both. The default server URL goes to the base class as its default
 * transport token. The callback URL is kept in a field and handed to each outgoing request
 * processor the client creates, and that processor adds it to target URLs that lack one.
 */
namespace de.cyteren.com.rpc.xmlrpc.http;

[global::IKVM.Attributes.SignatureAttribute("Lde/cyteren/com/rpc/client/RpcClientBase<Lde/cyteren/com/rpc/xmlrpc/http/URL;>;")]
public class HttpXmlRpcClient : de.cyteren.com.rpc.client.RpcClientBase
{
    /// <summary>
    /// Stays null unless a callback factory sets it, and while it is null, processors created from
    /// this client add no callback URL.
    /// </summary>
    internal global::de.cyteren.com.rpc.xmlrpc.http.URL callbackServerUrl;
    
    [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 160, 136 })]
    public HttpXmlRpcClient() {
        callbackServerUrl = null;
    }
    
    /// <summary>
    /// Private, so only the factories here can set the callback URL, and they do so before the
    /// client is returned.
    /// </summary>
    private void setCallbackServerUrl(global::de.cyteren.com.rpc.xmlrpc.http.URL url) {
        callbackServerUrl = url;
    }
    
    [global::IKVM.Attributes.SignatureAttribute("(Lde/cyteren/com/rpc/xmlrpc/http/URL;)Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/xmlrpc/http/URL;>;")]
    [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 165, 102, 103 })]
    public static global::de.cyteren.com.rpc.client.RpcClient createWithDefaultServer(global::de.cyteren.com.rpc.xmlrpc.http.URL defaultServerUrl) {
        global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcClient client = new global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcClient();
        client.setDefaultServerTransportToken(defaultServerUrl);
        return client;
    }
    
    [global::IKVM.Attributes.SignatureAttribute("(Lde/cyteren/com/rpc/xmlrpc/http/URL;)Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/xmlrpc/http/URL;>;")]
    [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 171, 102, 103 })]
    public static global::de.cyteren.com.rpc.client.RpcClient createWithCallbackServer(global::de.cyteren.com.rpc.xmlrpc.http.URL callbackServerUrl) {
        global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcClient client = new global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcClient();
        client.setCallbackServerUrl(callbackServerUrl);
        return client;
    }
    
    [global::IKVM.Attributes.SignatureAttribute("(Lde/cyteren/com/rpc/xmlrpc/http/URL;Lde/cyteren/com/rpc/xmlrpc/http/URL;)Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/xmlrpc/http/URL;>;")]
    [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 177, 102, 103, 103 })]
    public static global::de.cyteren.com.rpc.client.RpcClient createWithDefaultAndCallbackServer(global::de.cyteren.com.rpc.xmlrpc.http.URL defaultServerUrl, global::de.cyteren.com.rpc.xmlrpc.http.URL callbackServerUrl) {
        global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcClient client = new global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcClient();
        client.setDefaultServerTransportToken(defaultServerUrl);
        client.setCallbackServerUrl(callbackServerUrl);
        return client;
    }
    
    [global::IKVM.Attributes.SignatureAttribute("()Lde/cyteren/com/rpc/client/OutgoingRequestProcessor<Lde/cyteren/com/rpc/xmlrpc/http/URL;>;")]
    [global::IKVM.Attributes.LineNumberTableAttribute(47)]
    protected internal override global::de.cyteren.com.rpc.client.OutgoingRequestProcessor createOutgoingRequestProcessor() {
        return new global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcOutgoingRequestProcessor(callbackServerUrl);
    }
}
