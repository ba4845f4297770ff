/*
 * Turns an XML-RPC payload stream into a request or response object. The stream is read as UTF-8
 * through a pull parser that feeds an object builder, and the builder's result is returned. The
 * two public methods run the same parse and differ only in which parse-error code a failure is
 * reported with, server or client.
 */
namespace de.cyteren.com.rpc.xmlrpc.http;

public class HttpXmlRpcObjectParser : global::java.lang.Object
{
    [global::IKVM.Attributes.ThrowsAttribute(new string[] {
        "de.cyteren.com.rpc.RpcException"
    })]
    [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 128, 162, 108, 135, 167, 103, 142, 136, 121, 63, 36, 235, 52, 255, 160, 207, 77, 98, 103, 100 })]
    private global::de.cyteren.com.rpc.xmlrpc.http.XmlRpcObject parse(global::java.io.InputStream stream, bool isServer) {
        try
        {
            global::java.io.InputStreamReader inputStreamReader = new global::java.io.InputStreamReader(stream, global::java.nio.charset.StandardCharsets.UTF_8);
            try
            {
                global::java.io.BufferedReader bufferedReader = new global::java.io.BufferedReader(inputStreamReader);
                try
                {
                    global::org.jivesoftware.smack.xml.XmlPullParser pullParser = global::org.jivesoftware.smack.xml.SmackXmlParser.newXmlParser(bufferedReader);
                    global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcObjectBuilder builder = new global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcObjectBuilder();
                    // The parser reports what it reads to the builder, so the result is taken from
                    // the builder after parse returns, and it is null if the parser built nothing.
                    global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectParser objectParser = new global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectParser(builder, "query");
                    objectParser.parse(pullParser);
                    return builder.getBuildResult();
                }
                finally
                {
                    // Closing the buffered reader also closes the reader beneath it and the
                    // caller's stream, so the stream cannot be read again after this call.
                    bufferedReader.close();
                }
            }
            finally
            {
                inputStreamReader.close();
            }
        }
        catch (global::java.lang.Exception exception)
        {
            int status = isServer ? global::de.cyteren.com.rpc.RpcException.Codes.Server.XML_PARSE_ERROR : global::de.cyteren.com.rpc.RpcException.Codes.Client.XML_PARSE_ERROR;
            throw new global::de.cyteren.com.rpc.RpcException(status, "Could not parse a valid XML-RPC methodCall or methodResponse from the transport payload", exception);
        }
    }
    
    [global::IKVM.Attributes.LineNumberTableAttribute(28)]
    public HttpXmlRpcObjectParser() {}
    
    [global::IKVM.Attributes.ThrowsAttribute(new string[] {
        "de.cyteren.com.rpc.RpcException"
    })]
    [global::IKVM.Attributes.LineNumberTableAttribute(40)]
    public virtual global::de.cyteren.com.rpc.xmlrpc.http.XmlRpcObject parseStreamAsServer(global::java.io.InputStream stream) {
        return this.parse(stream, true);
    }
    
    [global::IKVM.Attributes.ThrowsAttribute(new string[] {
        "de.cyteren.com.rpc.RpcException"
    })]
    [global::IKVM.Attributes.LineNumberTableAttribute(53)]
    public virtual global::de.cyteren.com.rpc.xmlrpc.http.XmlRpcObject parseStreamAsClient(global::java.io.InputStream stream) {
        return this.parse(stream, false);
    }
}
