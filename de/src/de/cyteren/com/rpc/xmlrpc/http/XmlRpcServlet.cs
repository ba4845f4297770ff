using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.server;
using IKVM.Runtime;
using java.lang;
using org.apache.logging.log4j;

namespace de.cyteren.com.rpc.xmlrpc.http {
    /// <summary>
    /// The servlet that HttpXmlRpcServer deploys, found by its name: it takes XML-RPC calls posted
    /// over HTTP, runs each through an XmlRpcRequestExecutor on the registry and answers with the
    /// result or a fault. The caller's transport token is a URL carrying the user, auth and
    /// callback parameters of the request, which the auth token converter turns into the login.
    /// </summary>
    public class XmlRpcServlet : javax.servlet.http.HttpServlet {
        private static readonly Logger log = LogManager.getLogger(ClassLiteral<XmlRpcServlet>.Value);

        private RpcObjectRegistry registry;

        private RpcAuthTokenConverter authTokenConverter;

        public XmlRpcServlet() {
        }

        public virtual void enableAuthentication(RpcAuthTokenConverter authTokenConverter) {
            this.authTokenConverter = authTokenConverter;
        }

        public virtual bool isAuthenticationEnabled() {
            return this.authTokenConverter != null;
        }

        public virtual void disableAuthentication() {
            this.authTokenConverter = null;
        }

        public virtual RpcObjectRegistry getRegistry() {
            return this.registry;
        }

        public virtual void setRegistry(RpcObjectRegistry registry) {
            this.registry = registry;
        }

        protected override void doPost(javax.servlet.http.HttpServletRequest request, javax.servlet.http.HttpServletResponse response) {
            HttpXmlRpcResponse xmlRpcResponse;
            try {
                XmlRpcObject call = new HttpXmlRpcObjectParser().parseStreamAsServer(request.getInputStream());
                if (!(call is HttpXmlRpcRequest)) {
                    throw new RpcException(RpcException.Codes.Client.XML_PARSE_ERROR, "The HTTP request carries no XML-RPC methodCall.");
                }
                xmlRpcResponse = this.execute((HttpXmlRpcRequest)call, this.createSourceToken(request));
            }
            catch (RpcException e) {
                log.warn("Could not read the XML-RPC call from " + request.getRemoteAddr() + ".", e);
                xmlRpcResponse = HttpXmlRpcResponse.createOutgoingFaultResponse(e.getCode(), e.getMessage());
            }
            byte[] body = java.lang.String.instancehelper_getBytes(xmlRpcResponse.toXml());
            response.setStatus(javax.servlet.http.HttpServletResponse.SC_OK);
            response.setContentType("text/xml; charset=UTF-8");
            java.io.OutputStream output = response.getOutputStream();
            output.write(body);
            output.flush();
        }

        /// <summary>
        /// A new executor per call, since an executor keeps the state of the call it runs; it
        /// takes the registry and converter that are set at this moment.
        /// </summary>
        private HttpXmlRpcResponse execute(HttpXmlRpcRequest call, URL sourceToken) {
            XmlRpcRequestExecutor requestExecutor = new XmlRpcRequestExecutor();
            requestExecutor.setServerObjectRegistry(this.registry);
            requestExecutor.setAuthTokenConverter(this.authTokenConverter);
            try {
                object result = requestExecutor.execute(call.getMethodName(), call.getParameters(), sourceToken);
                return HttpXmlRpcResponse.createOutgoingResponse(result);
            }
            catch (RpcException e) {
                log.warn("The RPC procedure call " + call.getMethodName() + " for " + sourceToken.getIdentifierString() + " could not be completed.", e);
                RpcException fault = requestExecutor.convertExceptionToRpcException(e);
                return HttpXmlRpcResponse.createOutgoingFaultResponse(fault.getCode(), fault.getMessage());
            }
        }

        /// <summary>
        /// The caller as a URL: its address, the path it called, and the user, auth and callback
        /// it sent along.
        /// </summary>
        private URL createSourceToken(javax.servlet.http.HttpServletRequest request) {
            URL source = new URL(URL.Protocol.HTTP, request.getRemoteAddr(), null, request.getRequestURI());
            source.setParams(request.getQueryString());
            return source;
        }
    }
}
