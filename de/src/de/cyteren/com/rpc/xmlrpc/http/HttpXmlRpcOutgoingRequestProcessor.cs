/*
 * Sends one XML-RPC call as an HTTP POST and stores the decoded result on the request.
 * processRequest resolves the target URL, adding the callback URL if needed, then opens a
 * connection and posts the call as text/xml under a timeout. It checks for status 200, parses the
 * body as a client, and then either stores the result or throws. One daemon timer shared by all
 * instances aborts the HTTP method when a call runs too long, and the timeout task is cancelled
 * once execute returns.
 */
namespace de.cyteren.com.rpc.xmlrpc.http;

[global::IKVM.Attributes.SignatureAttribute("Lde/cyteren/com/rpc/xmlrpc/XmlRpcOutgoingRequestProcessor<Lde/cyteren/com/rpc/xmlrpc/http/URL;>;")]
public class HttpXmlRpcOutgoingRequestProcessor : global::de.cyteren.com.rpc.xmlrpc.XmlRpcOutgoingRequestProcessor
{
    /// <summary>
    /// Connection timeout in milliseconds, 3000 per instance, read each time a connection is
    /// created. It limits opening the connection, while the timer task limits the call as a whole.
    /// </summary>
    public int HTTP_CONNECTION_TIMEOUT;
    
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
    private static readonly global::org.apache.logging.log4j.Logger log;
    
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
    private readonly global::de.cyteren.com.rpc.xmlrpc.http.URL callbackServerToken;
    
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
    private static readonly global::java.util.Timer timeoutTimer;
    
    private static int timeoutTimerTaskCounter;
    
    [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 37, 232, 16, 235, 113, 103 })]
    internal HttpXmlRpcOutgoingRequestProcessor(global::de.cyteren.com.rpc.xmlrpc.http.URL callbackServerToken) {
        HTTP_CONNECTION_TIMEOUT = 3000;
        this.callbackServerToken = callbackServerToken;
    }
    
    [global::IKVM.Attributes.SignatureAttribute("(Lde/cyteren/com/rpc/client/OutgoingRequest<Lde/cyteren/com/rpc/xmlrpc/http/URL;>;)Lde/cyteren/com/rpc/xmlrpc/http/URL;")]
    [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 114, 108, 112, 103, 140 })]
    private global::de.cyteren.com.rpc.xmlrpc.http.URL createConnectionUrl(global::de.cyteren.com.rpc.client.OutgoingRequest outgoingRequest) {
        // The target token is cast to URL, so a request whose target is another token type fails
        // here with a cast exception.
        global::de.cyteren.com.rpc.xmlrpc.http.URL url = (global::de.cyteren.com.rpc.xmlrpc.http.URL) (object) outgoingRequest.getTargetTransportToken();
        // A callback URL already on the target takes precedence. Only a target without one gets
        // the processor's callback, and it is set on a clone rather than on the token the request
        // returned.
        if ((object) callbackServerToken != null && !url.hasCallbackUrl()) {
            url = url.clone();
            url.setCallbackUrl(callbackServerToken);
        }
        return url;
    }
    
    [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 65, 119, 145, 114, 112, 107, 167 })]
    private global::org.apache.commons.httpclient.HttpConnection createConnection(global::de.cyteren.com.rpc.xmlrpc.http.URL url) {
        global::org.apache.commons.httpclient.HttpConnection connection = new global::org.apache.commons.httpclient.HttpConnection(url.getHost(), url.getPort());
        connection.getParams().setConnectionTimeout(HTTP_CONNECTION_TIMEOUT);
        // Any other protocol type keeps the connection's default plain protocol. HTTPS gets an SSL
        // socket factory on the URL's own port.
        if (url.getType().equals(global::de.cyteren.com.rpc.xmlrpc.http.URL.Protocol.HTTPS)) {
            global::org.apache.commons.httpclient.protocol.Protocol protocol = new global::org.apache.commons.httpclient.protocol.Protocol("https", (global::org.apache.commons.httpclient.protocol.ProtocolSocketFactory) new global::org.apache.commons.httpclient.protocol.SSLProtocolSocketFactory(), url.getPort());
            connection.setProtocol(protocol);
        }
        return connection;
    }
    
    [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 29, 103, 108, 123, 139 })]
    private global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcOutgoingRequestProcessor.TimeoutTimerTask createTimeoutOnHttpMethod(global::org.apache.commons.httpclient.HttpMethod httpMethod, long timeout) {
        global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcOutgoingRequestProcessor.TimeoutTimerTask timeoutTask = new global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcOutgoingRequestProcessor.TimeoutTimerTask(httpMethod);
        timeoutTimer.schedule(timeoutTask, timeout);
        timeoutTimerTaskCounter++;
        // Cancelled tasks stay in the timer queue until purged, so purge runs every 100 schedules.
        // The counter starts at int.MaxValue, so with default unchecked arithmetic the first
        // increment wraps to -2147483648, which modulo 100 is -48. The first multiple of 100,
        // -2147483600, is reached on the 49th schedule, and after that every 100th schedule
        // purges.
        if (timeoutTimerTaskCounter % 100 == 0) {
            timeoutTimer.purge();
        }
        return timeoutTask;
    }
    
    [global::IKVM.Attributes.ThrowsAttribute(new string[] {
        "de.cyteren.com.rpc.RpcException"
    })]
    [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 46, 109, 113, 37, 166, 102, 168, 218, 226, 61, 98, 212, 108, 223, 10, 146, 109, 119, 105, 112, 107, 255, 2, 69, 226, 60, 98, 113, 212, 98, 137, 159, 9, 103, 105, 123, 31, 14, 255, 79, 69, 226, 61, 98, 180, 112, 255, 11, 69, 134, 105, 105, 103, 114, 102, 210, 115, 159, 10 })]
    protected internal override void processRequest() {
        global::de.cyteren.com.rpc.xmlrpc.http.URL url = createConnectionUrl(request);
        global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcRequest xmlRpcRequest = global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcRequest.createOutgoingRequest(request.getRpcMethodName(), request.getParameters());
        // A fresh HTTP state for each call, so no cookies or credentials carry over from one call
        // to the next.
        global::org.apache.commons.httpclient.HttpState httpState = new global::org.apache.commons.httpclient.HttpState();
        global::org.apache.commons.httpclient.HttpConnection connection = createConnection(url);
        try
        {
            connection.open();
        }
        catch (global::java.io.IOException exception)
        {
            throw new global::de.cyteren.com.rpc.RpcException(global::de.cyteren.com.rpc.RpcException.Codes.Client.TRANSPORT_FAILURE, "Could not open http connection.", exception);
        }
        
        if (log.isTraceEnabled()) {
            log.trace("Sending XML-RPC call: " + xmlRpcRequest.toXml());
        }
        
        global::org.apache.commons.httpclient.methods.PostMethod postMethod = new global::org.apache.commons.httpclient.methods.PostMethod(url.getPath());
        int statusCode;
        try
        {
            postMethod.setQueryString(url.getParams());
            global::org.apache.commons.httpclient.methods.StringRequestEntity requestEntity = new global::org.apache.commons.httpclient.methods.StringRequestEntity(xmlRpcRequest.toXml(), "text/xml", "UTF-8");
            postMethod.setRequestEntity(requestEntity);
            // The timer is armed just before execute, so it covers both sending the call and
            // waiting for the reply, and it aborts postMethod if that takes longer than
            // getTimeoutForCall allows.
            global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcOutgoingRequestProcessor.TimeoutTimerTask timeoutTask = createTimeoutOnHttpMethod(postMethod, getTimeoutForCall());
            statusCode = postMethod.execute(httpState, connection);
            // Cancelling releases the task's hold on postMethod. If the timer has already fired,
            // cancel returns false and nothing changes.
            timeoutTask.cancel();
        }
        catch (global::java.lang.Exception exception)
        {
            log.debug("Could not send XML-RPC call over HTTP", exception);
            throw new global::de.cyteren.com.rpc.RpcException(global::de.cyteren.com.rpc.RpcException.Codes.Client.TRANSPORT_FAILURE, "Could not send XML-RPC call over http", exception);
        }
        
        // Only 200 counts as success. A 500 status, for example, is reported as a transport
        // failure, and its body is never parsed.
        if (statusCode != 200) {
            throw new global::de.cyteren.com.rpc.RpcException(global::de.cyteren.com.rpc.RpcException.Codes.Client.TRANSPORT_FAILURE, "HTTP Error: " + statusCode);
        }
        
        global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcObjectParser parser = new global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcObjectParser();
        global::de.cyteren.com.rpc.xmlrpc.http.XmlRpcObject response;
        try
        {
            // This catch takes only IOException, from getting or closing the body stream. Parse
            // errors arrive from the parser already wrapped as RpcException.
            global::java.io.InputStream responseStream = postMethod.getResponseBodyAsStream();
            try
            {
                response = parser.parseStreamAsClient(responseStream);
            }
            finally
            {
                if ((object) responseStream != null) {
                    responseStream.close();
                }
            }
        }
        catch (global::java.io.IOException exception)
        {
            throw new global::de.cyteren.com.rpc.RpcException(global::de.cyteren.com.rpc.RpcException.Codes.Client.TRANSPORT_FAILURE, "Could not parse HTTP response", exception);
        }
        
        if (response != null && log.isTraceEnabled()) {
            log.trace("Received XML-RPC result (H): " + response.toXml());
        }
        connection.close();
        
        // An XmlRpcResponse is passed to throwExceptionOnXmlRpcFault before its result is stored.
        // A null means the body built no object, and any other type, such as a request object from
        // the builder, is rejected.
        if (response is global::de.cyteren.com.rpc.xmlrpc.XmlRpcResponse) {
            global::de.cyteren.com.rpc.xmlrpc.XmlRpcResponse xmlRpcResponse = (global::de.cyteren.com.rpc.xmlrpc.XmlRpcResponse) response;
            global::de.cyteren.com.rpc.xmlrpc.XmlRpcOutgoingRequestProcessor.throwExceptionOnXmlRpcFault(xmlRpcResponse);
            request.setReturnValue(xmlRpcResponse.getResult());
        } else if (response == null) {
            throw new global::de.cyteren.com.rpc.RpcException(global::de.cyteren.com.rpc.RpcException.Codes.Client.NO_RESPONSE_FROM_SERVER, "No response from XML-RPC server.");
        } else {
            throw new global::de.cyteren.com.rpc.RpcException(global::de.cyteren.com.rpc.RpcException.Codes.Client.TRANSPORT_FAILURE, "HTTP response type " + global::java.lang.Object.instancehelper_getClass(response).getName() + " unexpected.");
        }
    }
    
    [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 183, 207, 144 })]
    static HttpXmlRpcOutgoingRequestProcessor() {
        log = global::org.apache.logging.log4j.LogManager.getLogger(global::ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcOutgoingRequestProcessor).TypeHandle));
        // The second argument makes the timer thread a daemon, and the name labels that thread.
        timeoutTimer = new global::java.util.Timer("XML-RPC HTTP Timeout", true);
        timeoutTimerTaskCounter = int.MaxValue;
    }
    
    /// <summary>
    /// Aborts one HTTP method when its timeout expires. The method reference is cleared after
    /// running or after a successful cancel, so a cancelled task waiting in the shared queue until
    /// purge does not keep the method alive.
    /// </summary>
    [global::IKVM.Attributes.InnerClassAttribute((string) null, global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static)]
    internal class TimeoutTimerTask : global::java.util.TimerTask
    {
        private global::org.apache.commons.httpclient.HttpMethod httpMethod;
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 2, 104, 103 })]
        internal TimeoutTimerTask(global::org.apache.commons.httpclient.HttpMethod httpMethod) {
            this.httpMethod = httpMethod;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 9, 111, 221, 103, 38, 103, 228, 60, 97, 148, 103, 35, 98, 98 })]
        public override void run() {
            try
            {
                global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcOutgoingRequestProcessor.log.debug("Aborting XML-RPC call over HTTP due to timeout.");
                // Runs on the timer thread while execute may still be blocking on the caller's
                // thread.
                this.httpMethod.abort();
            }
            catch (global::java.lang.Exception exception)
            {
                // An exception escaping run would end the shared timer thread, and every later
                // timeout with it, so it is only logged.
                global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcOutgoingRequestProcessor.log.error("Exception in TimeoutTimerTask", exception);
            }
            finally
            {
                this.httpMethod = null;
            }
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 20, 104, 103, 130 })]
        public override bool cancel() {
            // TimerTask.cancel returns false if the task has already run or was already cancelled.
            // In both cases the reference has already been cleared, by run's finally or by the
            // earlier cancel.
            if (!base.cancel())
                return false;
            this.httpMethod = null;
            return true;
        }
    }
}
