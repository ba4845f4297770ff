/*
 * Runs an XML-RPC server over HTTP or HTTPS by hosting one servlet object inside an embedded Jetty
 * server. The static factories validate the host, port and path, plus the key and trust store
 * settings for HTTPS, and then fill the instance fields. startupImpl builds a fresh Jetty Server
 * with either a plain port or an SSL connector, mounts the servlet under a root context and starts
 * it. shutdownImpl stops that server and clears the reference, so every start gets a new Jetty
 * instance. Authentication and registry calls go to the base class and are also forwarded to the
 * servlet through member handles that are looked up by name on first use and cached in statics.
 */
namespace de.cyteren.com.rpc.xmlrpc.jetty
{
	using global::System;
	using global::System.ComponentModel;
	using global::System.Threading;
	using global::de.cyteren.com.rpc.common;
	using global::de.cyteren.com.rpc.common.authentication;
	using global::de.cyteren.com.rpc.server;
	using global::de.cyteren.com.rpc.xmlrpc.http;

	using global::IKVM.Runtime;
	using global::ikvm.@internal;

	using global::de.cyteren.com.rpc;
	using global::org.apache.commons.lang3;
	using global::org.mortbay.jetty;
	using global::org.mortbay.jetty.security;
	using global::org.mortbay.jetty.servlet;
	using global::java.lang;
	using global::java.net;
	using global::System.Runtime.CompilerServices;
	using global::IKVM.Attributes;

    [Signature("Lde/cyteren/com/rpc/server/RpcServerBase<Lde/cyteren/com/rpc/xmlrpc/http/URL;>;")]
    public partial class HttpXmlRpcServer : RpcServerBase
    {
        /// <summary>
        /// One servlet per server object, kept across shutdown and startup, so its registry and
        /// authentication settings survive a restart.
        /// </summary>
        private object servlet;

        /// <summary>
        /// Set to HTTP by the constructor and changed to HTTPS only by the HTTPS factory;
        /// createNewServer picks the connector type from it, and getServerAddress reports it.
        /// </summary>
        private de.cyteren.com.rpc.xmlrpc.http.URL.Protocol serverProtocol;

        /// <summary>
        /// Used only when building the address in getServerAddress; neither Jetty server is given
        /// this name, only the port.
        /// </summary>
        private string serverHost;

        /// <summary>
        /// Checked to be above 0 by the factory and passed to both connector types.
        /// </summary>
        private int serverPort;

        /// <summary>
        /// Servlet mapping path inside the root context; the factory turns null or "" into "/".
        /// </summary>
        private string serverPath;

        /// <summary>
        /// These four store settings stay null for HTTP servers and are set only by the HTTPS
        /// factory after validation.
        /// </summary>
        private string keyStorePath;

        private string keyStorePassword;

        private string trustStorePath;

        private string trustStorePassword;

        /// <summary>
        /// The Jetty server of the current run; null while the RPC server is stopped.
        /// </summary>
        private Server server;

        /// <summary>
        /// The servlet class and its members are looked up by name on first use and cached in these
        /// statics for all instances.
        /// </summary>
        private static Class servletClass;
        /// <summary>
        /// Shared CallerIdHolder instance passed to every by-name lookup below.
        /// </summary>
        private static CallerID callerId;
        /// <summary>
        /// Each handle is null until the matching Create or Invoke method first runs, and is then
        /// reused by all instances.
        /// </summary>
        private static MH<object> servletConstructor;
        private static MHV<object, RpcAuthTokenConverter> enableAuthenticationHandler;
        private static MH<object, bool> isAuthenticationEnabledHandler;
        private static MHV<object> disableAuthenticationHandler;
        private static MH<object, RpcObjectRegistry> getRegistryHandler;
        private static MHV<object, RpcObjectRegistry> setRegistryHandler;

        /// <summary>
        /// Has no body; static setup happens in the static constructor.
        /// </summary>
        [SpecialName]
        public static void InitializeStatics()
        {
        }

        [LineNumberTable(new byte[] { 6, 232, 44, 245, 74, 235, 76 })]
        private HttpXmlRpcServer() : base()
        {
            // Resolves the servlet class by name, cached in servletClass, before CreateServlet
            // invokes its no-argument constructor.
            ByteCodeHelper.DynamicNewCheckOnly(HttpXmlRpcServer.GetServletClass());
            // Created once per server object; every startup deploys this same instance.
            this.servlet = HttpXmlRpcServer.CreateServlet();
            // HTTP is the default, and the HTTPS factory overwrites it after this constructor
            // returns.
            serverProtocol = de.cyteren.com.rpc.xmlrpc.http.URL.Protocol.HTTP;
        }

        [ThrowsAttribute("de.cyteren.com.rpc.RpcException")]
        [LineNumberTable(new byte[] { 35, 102, 124, 97 })]
        private static string determinHostName()
        {
            try
            {
                InetAddress localHost = InetAddress.getLocalHost();
                return localHost.getCanonicalHostName();
            }
            catch (UnknownHostException ex)
            {
                // Lookup failure is reported as a TRANSPORT_FAILURE RpcException, keeping the
                // original exception as its cause.
                throw new RpcException(RpcException.Codes.Server.TRANSPORT_FAILURE, "Could not determine host name", ex);
            }
        }

        [LineNumberTable(new byte[] { 12, 127, 16, 100, 144, 120, 135, 103, 104, 104, 104 })]
        public static HttpXmlRpcServer createHttpServerWithHostName(string serverHostName, int serverPort, string serverPath)
        {
            // Validate.notEmpty rejects both null and "" host names.
            Validate.notEmpty(CharSequence.Cast(serverHostName), "serverHostName=empty", new object[0]);
            // Only values of 0 or below are rejected here.
            if (serverPort <= 0)
            {
                throw new IllegalArgumentException("serverPort<=0");
            }
            // Null or "" becomes "/", so the servlet is then mapped at the context root.
            if (StringUtils.isEmpty(CharSequence.Cast(serverPath)))
            {
                serverPath = "/";
            }
            // Fields are assigned after construction because the constructor takes no arguments.
            HttpXmlRpcServer httpXmlRpcServer = new HttpXmlRpcServer();
            httpXmlRpcServer.serverHost = serverHostName;
            httpXmlRpcServer.serverPort = serverPort;
            httpXmlRpcServer.serverPath = serverPath;
            return httpXmlRpcServer;
        }

        [LineNumberTable(new byte[] { 46, 127, 16, 115, 127, 17, 115, 106, 104, 105, 105, 105, 108 })]
        public static HttpXmlRpcServer createHttpsServerWithHostName(string serverHostName, int serverPort, string serverPath, string keyStorePath, string keyStorePassword, string trustStorePath, string trustStorePassword)
        {
            // Paths must be non-empty, but passwords only non-null, so "" is accepted as a
            // password; these checks run before the host, port and path checks in
            // createHttpServerWithHostName.
            Validate.notEmpty(CharSequence.Cast(keyStorePath), "keyStorePath=empty", new object[0]);
            Validate.notNull(keyStorePassword, "keyStorePassword=null", new object[0]);
            Validate.notEmpty(CharSequence.Cast(trustStorePath), "trustStorePath=empty", new object[0]);
            Validate.notNull(trustStorePassword, "trustStorePassword=null", new object[0]);
            HttpXmlRpcServer httpXmlRpcServer = HttpXmlRpcServer.createHttpServerWithHostName(serverHostName, serverPort, serverPath);
            httpXmlRpcServer.keyStorePath = keyStorePath;
            httpXmlRpcServer.keyStorePassword = keyStorePassword;
            httpXmlRpcServer.trustStorePath = trustStorePath;
            httpXmlRpcServer.trustStorePassword = trustStorePassword;
            // Replaces the HTTP protocol set by the constructor, which is what makes
            // createNewServer choose the SSL connector.
            httpXmlRpcServer.serverProtocol = de.cyteren.com.rpc.xmlrpc.http.URL.Protocol.HTTPS;
            return httpXmlRpcServer;
        }

        [ThrowsAttribute("de.cyteren.com.rpc.RpcException")]
        [LineNumberTable(new byte[] { 104, 122, 136, 136 })]
        private void createNewServer()
        {
            // HTTPS and SSL both get the SSL connector; any other protocol gets a plain HTTP
            // server.
            if (this.serverProtocol == de.cyteren.com.rpc.xmlrpc.http.URL.Protocol.HTTPS || this.serverProtocol == de.cyteren.com.rpc.xmlrpc.http.URL.Protocol.SSL)
            {
                this.createNewHttpsServer();
                return;
            }

            this.createNewHttpServer();
        }

        [LineNumberTable(new byte[] { 127, 119, 121 })]
        private void deployRpcServlet()
        {
            Context.__clinit();
            // Passing the server to the Context constructor attaches the context to it, and
            // deployRpcServlet must run after createNewServer so this.server is not null.
            Context context = new Context(this.server, "/", 1);
            context.addServlet(new ServletHolder(servlet), serverPath);
        }

        [LineNumberTable(new byte[] { 116, 102, 108, 108, 108, 108, 108, 107, 110 })]
        private void createNewHttpsServer()
        {
            // The connector receives only the port and the four store settings; no host is set on
            // it.
            SslSocketConnector sslSocketConnector = new SslSocketConnector();
            sslSocketConnector.setPort(serverPort);
            sslSocketConnector.setKeystore(keyStorePath);
            // The keystore password is also used as the key password.
            sslSocketConnector.setKeyPassword(keyStorePassword);
            sslSocketConnector.setTruststore(trustStorePath);
            sslSocketConnector.setTrustPassword(trustStorePassword);
            // The no-argument Server starts with no connectors, so the SSL connector added next is
            // its only one.
            this.server = new Server();
            this.server.addConnector(sslSocketConnector);
        }

        [LineNumberTable(new byte[] { 112, 118 })]
        private void createNewHttpServer()
        {
            Server.__clinit();
            // This constructor sets up a plain connector on serverPort.
            this.server = new Server(serverPort);
        }

        [LineNumberTable(245)]
        public override de.cyteren.com.rpc.xmlrpc.http.URL getServerAddress()
        {
            // Built from the stored fields on each call, so it also works while the server is
            // stopped.
            return new de.cyteren.com.rpc.xmlrpc.http.URL(serverProtocol, serverHost, Integer.valueOf(serverPort), serverPath);
        }

        [ThrowsAttribute("de.cyteren.com.rpc.RpcException")]
        [LineNumberTable(new byte[] { 28, 102 })]
        public static HttpXmlRpcServer createHttpServerWithAutomaticHostName(int serverPort, string serverPath)
        {
            // The host lookup can throw RpcException before the port or path is checked.
            string text = determinHostName();
            return createHttpServerWithHostName(text, serverPort, serverPath);
        }

        [LineNumberTable(new byte[] { 65, 102 })]
        [ThrowsAttribute("de.cyteren.com.rpc.RpcException")]
        public static HttpXmlRpcServer createHttpsServerWithAutomaticHostName(int serverPort, string serverPath, string keyStorePath, string keyStorePassword, string trustStorePath, string trustStorePassword)
        {
            // Same host lookup as the HTTP variant, followed by the full HTTPS validation chain.
            string text = determinHostName();
            return HttpXmlRpcServer.createHttpsServerWithHostName(text, serverPort, serverPath, keyStorePath, keyStorePassword, trustStorePath, trustStorePassword);
        }

        [ThrowsAttribute("de.cyteren.com.rpc.RpcException")]
        [LineNumberTable(new byte[] { 78, 221, 103, 38, 103, 228, 60, 97, 146, 103, 97 })]
        protected internal override void shutdownImpl()
        {
            try
            {
                // Stops the Jetty instance built by the latest startupImpl.
                this.server.stop();
            }
            catch (System.Exception ex)
            {
                // If the caught exception does not map to a java.lang.Exception, it is rethrown
                // unchanged; otherwise it is wrapped as a TRANSPORT_FAILURE.
                global::java.lang.Exception cause = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (cause == null)
                {
                    throw;
                }
                throw new RpcException(RpcException.Codes.Server.TRANSPORT_FAILURE, "Could not stop Jetty server.", cause);
            }
            finally
            {
                // Runs whether or not stop succeeded, so the next startup always builds a new
                // server.
                this.server = null;
            }
        }

        [ThrowsAttribute("de.cyteren.com.rpc.RpcException")]
        [LineNumberTable(new byte[] { 94, 102, 102, 223, 3, 226, 61, 97, 103, 146 })]
        protected internal override void startupImpl()
        {
            try
            {
                // The order matters: the server must exist before the servlet context can be
                // attached to it, and it is started only after the servlet is deployed.
                this.createNewServer();
                this.deployRpcServlet();
                this.server.start();
            }
            catch (System.Exception ex)
            {
                // The same mapping as in shutdownImpl; exceptions that do not map are rethrown
                // without cleanup.
                global::java.lang.Exception cause = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (cause == null)
                {
                    throw;
                }
                // server is null if createNewServer failed; otherwise the partly set-up server is
                // stopped and any stop error is ignored, so the original start error is the one
                // reported.
                if (this.server != null)
                {
                    try
                    {
                        this.server.stop();
                    }
                    catch (System.Exception)
                    {
                    }
                }
                // Leaves the object in the same stopped state that shutdownImpl produces.
                this.server = null;
                throw new RpcException(RpcException.Codes.Server.TRANSPORT_FAILURE, "Could not start Jetty server.", cause);
            }
        }

        [Signature("(Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<-Lde/cyteren/com/rpc/xmlrpc/http/URL;+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)V"), LineNumberTable(new byte[] { 160, 74, 103, 110 })]
        public override void enableAuthentication(RpcAuthTokenConverter authTokenConverter)
        {
            // The base class records the converter first, and then the servlet gets the same
            // converter so requests it handles are checked.
            base.enableAuthentication(authTokenConverter);
            InvokeEnableAuthentication(servlet, authTokenConverter);
        }

        [LineNumberTable(200)]
        public override bool isAuthenticationEnabled()
        {
            // Answered by the servlet alone, not by the base class state.
            return InvokeIsAuthenticationEnabled(servlet);
        }

        [LineNumberTable(new byte[] { 160, 97, 102, 107 })]
        public override void disableAuthentication()
        {
            // Cleared in the base class and in the servlet, so the two stay in step.
            base.disableAuthentication();
            InvokeDisableAuthentication(servlet);
        }

        [LineNumberTable(223)]
        public override RpcObjectRegistry getRegistry()
        {
            // Read from the servlet, which serves requests with this registry.
            return InvokeGetRegistry(servlet);
        }

        [LineNumberTable(new byte[] { 160, 120, 103, 110 })]
        public override void setRegistry(RpcObjectRegistry registry)
        {
            // Stored in both places; the servlet keeps it across restarts because it is never
            // recreated.
            base.setRegistry(registry);
            InvokeSetRegistry(servlet, registry);
        }

        [EditorBrowsable(EditorBrowsableState.Never), Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), LineNumberTable(35)]
        public virtual RpcTransportToken GetTransportToken()
        {
            // The URL from getServerAddress serves as this server's transport token.
            return getServerAddress();
        }

        internal static Class GetServletClass()
        {
            // Resolved by class name on first call and cached for all instances.
            if (HttpXmlRpcServer.servletClass == null)
            {
                HttpXmlRpcServer.servletClass = ByteCodeHelper.DynamicClassLiteral("de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet", HttpXmlRpcServer.GetCallerId());
            }
            return HttpXmlRpcServer.servletClass;
        }

        internal static CallerID GetCallerId()
        {
            // Created lazily and shared by all the lookups below.
            if (HttpXmlRpcServer.callerId == null)
            {
                HttpXmlRpcServer.callerId = new HttpXmlRpcServer.CallerIdHolder();
            }
            return HttpXmlRpcServer.callerId;
        }

        internal static object CreateServlet()
        {
            if (HttpXmlRpcServer.servletConstructor == null)
            {
                // Looks up the no-argument constructor, signature ()V, by name; Volatile.Write
                // publishes the finished handle to other threads.
                Volatile.Write<MH<object>>(ref HttpXmlRpcServer.servletConstructor, ByteCodeHelper.DynamicBinderMemberLookup<MH<object>>(8, "de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet", "<init>", "()V", HttpXmlRpcServer.GetCallerId()));
            }
            // Each call creates a new servlet object; only the instance constructor calls this.
            return HttpXmlRpcServer.servletConstructor.Invoke();
        }

        internal static void InvokeEnableAuthentication(object obj, RpcAuthTokenConverter rpcAuthTokenConverter)
        {
            if (HttpXmlRpcServer.enableAuthenticationHandler == null)
            {
                // Looked up by method name and parameter signature; the handle is invoked on the
                // servlet object passed as obj.
                Volatile.Write<MHV<object, RpcAuthTokenConverter>>(ref HttpXmlRpcServer.enableAuthenticationHandler, ByteCodeHelper.DynamicBinderMemberLookup<MHV<object, RpcAuthTokenConverter>>(5, "de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet", "enableAuthentication", "(Lde.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter;)V", HttpXmlRpcServer.GetCallerId()));
            }
            HttpXmlRpcServer.enableAuthenticationHandler.Invoke(obj, rpcAuthTokenConverter);
        }

        internal static bool InvokeIsAuthenticationEnabled(object obj)
        {
            if (HttpXmlRpcServer.isAuthenticationEnabledHandler == null)
            {
                // The ()Z signature matches a Java boolean return value.
                Volatile.Write<MH<object, bool>>(ref HttpXmlRpcServer.isAuthenticationEnabledHandler, ByteCodeHelper.DynamicBinderMemberLookup<MH<object, bool>>(5, "de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet", "isAuthenticationEnabled", "()Z", HttpXmlRpcServer.GetCallerId()));
            }
            return HttpXmlRpcServer.isAuthenticationEnabledHandler.Invoke(obj);
        }

        internal static void InvokeDisableAuthentication(object obj)
        {
            if (HttpXmlRpcServer.disableAuthenticationHandler == null)
            {
                Volatile.Write<MHV<object>>(ref HttpXmlRpcServer.disableAuthenticationHandler, ByteCodeHelper.DynamicBinderMemberLookup<MHV<object>>(5, "de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet", "disableAuthentication", "()V", HttpXmlRpcServer.GetCallerId()));
            }
            HttpXmlRpcServer.disableAuthenticationHandler.Invoke(obj);
        }

        internal static RpcObjectRegistry InvokeGetRegistry(object obj)
        {
            if (HttpXmlRpcServer.getRegistryHandler == null)
            {
                // The signature names the RpcObjectRegistry return type, matching the handle's
                // result type.
                Volatile.Write<MH<object, RpcObjectRegistry>>(ref HttpXmlRpcServer.getRegistryHandler, ByteCodeHelper.DynamicBinderMemberLookup<MH<object, RpcObjectRegistry>>(5, "de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet", "getRegistry", "()Lde.cyteren.com.rpc.server.RpcObjectRegistry;", HttpXmlRpcServer.GetCallerId()));
            }
            return HttpXmlRpcServer.getRegistryHandler.Invoke(obj);
        }

        internal static void InvokeSetRegistry(object obj, RpcObjectRegistry rpcObjectRegistry)
        {
            if (HttpXmlRpcServer.setRegistryHandler == null)
            {
                // Like the other handles, this one is looked up once and then reused for every
                // server instance.
                Volatile.Write<MHV<object, RpcObjectRegistry>>(ref HttpXmlRpcServer.setRegistryHandler, ByteCodeHelper.DynamicBinderMemberLookup<MHV<object, RpcObjectRegistry>>(5, "de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet", "setRegistry", "(Lde.cyteren.com.rpc.server.RpcObjectRegistry;)V", HttpXmlRpcServer.GetCallerId()));
            }
            HttpXmlRpcServer.setRegistryHandler.Invoke(obj, rpcObjectRegistry);
        }

        [HideFromJava]
        static HttpXmlRpcServer()
        {
            // Runs the base class's static initialization before this class's statics are used.
            RpcServerBase.__clinit();
        }

        // Nested Types

        private sealed class CallerIdHolder : CallerID
        {
            internal CallerIdHolder()
            {
            }
        }
    }
}
