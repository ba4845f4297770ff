/*
 * Builds an XML-RPC server on embedded Jetty, serving over plain HTTP or over HTTPS with a
 * keystore and truststore. The static factories validate and store host, port, path and TLS
 * settings, and the private constructor creates the servlet object that will answer calls. Startup
 * builds a Jetty Server with a plain or SSL connector, mounts the servlet at the configured path
 * and starts it; shutdown stops it and drops it. Authentication and registry calls go to the
 * servlet, which is held only as an object. Every servlet member is looked up by name on first use
 * and then cached in a static field.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.xmlrpc.http;
using java.lang;
using org.apache.commons.lang3;
using org.apache.commons.lang3.concurrent;
using org.mortbay.jetty;
using org.mortbay.jetty.security;
using org.mortbay.jetty.servlet;
namespace de.cyteren.com.rpc.xmlrpc.jetty {
	[Signature("Lde/cyteren/com/rpc/server/RpcServerBase<Lde/cyteren/com/rpc/xmlrpc/http/URL;>;")]
	public partial class HttpXmlRpcServer : RpcServerBase {
		/// <summary>
		/// Servlet class resolved by name at runtime and cached after the first call to
		/// getXmlRpcServletClass.
		/// </summary>
		private static Class xmlRpcServletClass;
		private static CallerID callerID;
		/// <summary>
		/// Each of these cached member handles starts out null and is set by its helper method on
		/// first use, so later calls skip the lookup.
		/// </summary>
		private static MH<object> xmlRpcServletConstructor;
		private static MHV<object, RpcAuthTokenConverter> enableAuthenticationMethod;
		private static MH<object, bool> isAuthenticationEnabledMethod;
		private static MHV<object> disableAuthenticationMethod;
		private static MH<object, RpcObjectRegistry> getRegistryMethod;
		private static MHV<object, RpcObjectRegistry> setRegistryMethod;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void __clinit() {
		}

		[LineNumberTable(new byte[] {
			7, 232, 44, 245, 74, 235, 76
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private HttpXmlRpcServer() : base() {
			// Confirms the servlet class can be instantiated before its constructor is invoked.
			ByteCodeHelper.DynamicNewCheckOnly(getXmlRpcServletClass());
			this.servlet = createXmlRpcServlet();
			// Plain HTTP is the default; the HTTPS factory changes this after construction.
			this.serverProtocol = URL.Protocol.HTTP;
		}

		[LineNumberTable(new byte[] {
			36, 102, 124, 97
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		private static string determinHostName() {
			try {
				// The canonical name of the local host becomes the advertised server host, so
				// getServerAddress reports that name.
				java.net.InetAddress localHost = java.net.InetAddress.getLocalHost();
				return localHost.getCanonicalHostName();
			} catch (java.net.UnknownHostException e) {
				// A lookup failure is reported as a transport failure, so callers only have to
				// catch RpcException.
				throw new RpcException(RpcException.Codes.Server.TRANSPORT_FAILURE, "Could not determine host name", e);
			}
		}

		[LineNumberTable(new byte[] {
			13, 127, 16, 100, 144, 120, 135, 103,
			104, 104, 104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static HttpXmlRpcServer createHttpServerWithHostName(string serverHostName, int serverPort, string serverPath) {
			// Rejects both a null and an empty host name.
			Validate.notEmpty(serverHostName, "serverHostName=empty", Array.Empty<object>());
			// Only zero and negative ports are rejected; there is no upper limit here.
			if (serverPort <= 0) {
				throw new java.lang.IllegalArgumentException("serverPort<=0");
			}
			// A null or empty path falls back to the root, so "" becomes "/".
			if (StringUtils.isEmpty(serverPath)) {
				serverPath = "/";
			}
			return new HttpXmlRpcServer {
				serverHost = serverHostName,
				serverPort = serverPort,
				serverPath = serverPath
			};
		}

		[LineNumberTable(new byte[] {
			47, 127, 16, 115, 127, 17, 115, 106,
			104, 105, 105, 105, 108
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static HttpXmlRpcServer createHttpsServerWithHostName(string serverHostName, int serverPort, string serverPath, string keyStorePath, string keyStorePassword, string trustStorePath, string trustStorePassword) {
			// The TLS settings are checked before host, port and path. Passwords may be empty but
			// not null, while store paths must be non-empty.
			Validate.notEmpty(keyStorePath, "keyStorePath=empty", Array.Empty<object>());
			Validate.notNull(keyStorePassword, "keyStorePassword=null", Array.Empty<object>());
			Validate.notEmpty(trustStorePath, "trustStorePath=empty", Array.Empty<object>());
			Validate.notNull(trustStorePassword, "trustStorePassword=null", Array.Empty<object>());
			HttpXmlRpcServer httpXmlRpcServer = createHttpServerWithHostName(serverHostName, serverPort, serverPath);
			httpXmlRpcServer.keyStorePath = keyStorePath;
			httpXmlRpcServer.keyStorePassword = keyStorePassword;
			httpXmlRpcServer.trustStorePath = trustStorePath;
			httpXmlRpcServer.trustStorePassword = trustStorePassword;
			// Overrides the HTTP default that the delegated factory left in place, which makes
			// createNewServer choose the SSL connector.
			httpXmlRpcServer.serverProtocol = URL.Protocol.HTTPS;
			return httpXmlRpcServer;
		}

		[LineNumberTable(new byte[] {
			105, 122, 136, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		private void createNewServer() {
			// Both HTTPS and SSL use the SSL connector; any other protocol gets a plain server on
			// serverPort.
			if (this.serverProtocol == URL.Protocol.HTTPS || this.serverProtocol == URL.Protocol.SSL) {
				createNewHttpsServer();
				return;
			}
			createNewHttpServer();
		}

		[LineNumberTable(new byte[] {
			160, 64, 119, 121
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void deployRpcServlet() {
			Context.__clinit();
			// The context sits at the root and is given the server; the servlet inside it is
			// mapped at serverPath. With serverPath "/rpc", calls reach the servlet at "/rpc".
			Context context = new Context(this.server, "/", 1);
			context.addServlet(new ServletHolder(this.servlet), this.serverPath);
		}

		[LineNumberTable(new byte[] {
			117, 102, 108, 108, 108, 108, 108, 107,
			110
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void createNewHttpsServer() {
			// The port is set on the connector rather than on the Server, so the Server below is
			// built without one.
			SslSocketConnector sslSocketConnector = new SslSocketConnector();
			sslSocketConnector.setPort(this.serverPort);
			sslSocketConnector.setKeystore(this.keyStorePath);
			sslSocketConnector.setKeyPassword(this.keyStorePassword);
			sslSocketConnector.setTruststore(this.trustStorePath);
			sslSocketConnector.setTrustPassword(this.trustStorePassword);
			this.server = new Server();
			this.server.addConnector(sslSocketConnector);
		}

		[LineNumberTable(new byte[] {
			113, 118
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void createNewHttpServer() {
			Server.__clinit();
			this.server = new Server(this.serverPort);
		}

		[LineNumberTable(246)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual URL getServerAddress() {
			// Port is boxed for URL; for example HTTPS, "host", 8443, "/" describes the HTTPS
			// endpoint on port 8443 at the root path.
			return new URL(this.serverProtocol, this.serverHost, Integer.valueOf(this.serverPort), this.serverPath);
		}

		[LineNumberTable(new byte[] {
			29, 102
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		public static HttpXmlRpcServer createHttpServerWithAutomaticHostName(int serverPort, string serverPath) {
			return createHttpServerWithHostName(determinHostName(), serverPort, serverPath);
		}

		[LineNumberTable(new byte[] {
			66, 102
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		public static HttpXmlRpcServer createHttpsServerWithAutomaticHostName(int serverPort, string serverPath, string keyStorePath, string keyStorePassword, string trustStorePath, string trustStorePassword) {
			return createHttpsServerWithHostName(determinHostName(), serverPort, serverPath, keyStorePath, keyStorePassword, trustStorePath, trustStorePassword);
		}

		[LineNumberTable(new byte[] {
			79, 221, 103, 38, 103, 228, 60, 97,
			146, 103, 97
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		protected internal override void shutdownImpl() {
			try {
				// The finally block clears server whether or not stop succeeds, so a failed stop
				// still leaves no server behind.
				this.server.stop();
			} catch (System.Exception obj) {
				// Exceptions that do not map to a Java exception are rethrown unchanged; mapped
				// ones are wrapped as a transport failure.
				java.lang.Exception e = ByteCodeHelper.MapException<java.lang.Exception>(obj, ByteCodeHelper.MapFlags.None);
				if (e == null) {
					throw;
				}
				throw new RpcException(RpcException.Codes.Server.TRANSPORT_FAILURE, "Could not stop Jetty server.", e);
			} finally {
				this.server = null;
			}
		}

		[LineNumberTable(new byte[] {
			95, 102, 102, 223, 3, 226, 61, 97,
			103, 146
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		protected internal override void startupImpl() {
			// Order matters: the server must exist before the servlet is deployed into it, and the
			// servlet must be deployed before start. On failure the half-built server is stopped,
			// dropped and code 8 is reported.
			try {
				this.createNewServer();
				this.deployRpcServlet();
				this.server.start();
			} catch (System.Exception obj) {
				java.lang.Exception e = ByteCodeHelper.MapException<java.lang.Exception>(obj, ByteCodeHelper.MapFlags.None);
				if (e == null) {
					throw;
				}
				if (this.server != null) {
					try {
						// Errors from this cleanup stop are ignored so that the original startup
						// failure is the cause that gets reported.
						this.server.stop();
					} catch (System.Exception) {
					}
				}
				this.server = null;
				throw new RpcException(RpcException.Codes.Server.TRANSPORT_FAILURE, "Could not start Jetty server.", e);
			}
		}

		[Signature("(Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<-Lde/cyteren/com/rpc/xmlrpc/http/URL;+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)V")]
		[LineNumberTable(new byte[] {
			160, 75, 103, 110
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void enableAuthentication(RpcAuthTokenConverter authTokenConverter) {
			// The base class records the converter first, then the servlet is switched on as well.
			base.enableAuthentication(authTokenConverter);
			object obj = this.servlet;
			RpcAuthTokenConverter authTokenConvert = authTokenConverter;
			invokeEnableAuthentication(obj, authTokenConvert);
		}

		[LineNumberTable(201)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool isAuthenticationEnabled() {
			// The answer comes from the servlet, not the base class, so it reflects what the
			// servlet actually enforces.
			return invokeIsAuthenticationEnabled(this.servlet);
		}

		[LineNumberTable(new byte[] {
			160, 98, 102, 107
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void disableAuthentication() {
			// Clears the base state first, then turns authentication off in the servlet.
			base.disableAuthentication();
			invokeDisableAuthentication(this.servlet);
		}

		[LineNumberTable(224)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override RpcObjectRegistry getRegistry() {
			// Reads the registry from the servlet; setRegistry writes to both the base class and
			// the servlet.
			return invokeGetRegistry(this.servlet);
		}

		[LineNumberTable(new byte[] {
			160, 121, 103, 110
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setRegistry(RpcObjectRegistry registry) {
			base.setRegistry(registry);
			object obj = this.servlet;
			RpcObjectRegistry rpcObjReg = registry;
			invokeSetRegistry(obj, rpcObjReg);
		}

		[Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(36)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual RpcTransportToken __n964ee590c9f8e5e3dbe75a8f() {
			// Exposes getServerAddress under the RpcTransportToken return type of this name.
			return getServerAddress();
		}

		internal static Class getXmlRpcServletClass() {
			// Lazy lookup of the servlet class, done on the first call and reused afterwards.
			if (xmlRpcServletClass == null) {
				xmlRpcServletClass = ByteCodeHelper.DynamicClassLiteral("de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet", getCallerID());
			}
			return xmlRpcServletClass;
		}

		internal static CallerID getCallerID() {
			// One shared caller identity for all dynamic lookups made by this class.
			if (callerID == null) {
				callerID = new ServerCallerID();
			}
			return callerID;
		}

		internal static object createXmlRpcServlet() {
			if (xmlRpcServletConstructor == null) {
				// Volatile.Write publishes the bound constructor to other threads. Each call
				// afterwards creates a new servlet instance.
				Volatile.Write(ref xmlRpcServletConstructor, ByteCodeHelper.DynamicBinderMemberLookup<MH<object>>(8, "de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet", "<init>", "()V", getCallerID()));
			}
			return xmlRpcServletConstructor.Invoke();
		}

		internal static void invokeEnableAuthentication(object servlet, RpcAuthTokenConverter authTokenConverter) {
			if (enableAuthenticationMethod == null) {
				// The member is found by its name and descriptor; the handle is cached and invoked
				// on the given servlet.
				Volatile.Write(ref enableAuthenticationMethod, ByteCodeHelper.DynamicBinderMemberLookup<MHV<object, RpcAuthTokenConverter>>(5, "de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet", "enableAuthentication", "(Lde.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter;)V", getCallerID()));
			}
			enableAuthenticationMethod.Invoke(servlet, authTokenConverter);
		}

		internal static bool invokeIsAuthenticationEnabled(object servlet) {
			if (isAuthenticationEnabledMethod == null) {
				// Binds isAuthenticationEnabled, which takes no arguments and returns a boolean,
				// the first time it is needed.
				Volatile.Write(ref isAuthenticationEnabledMethod, ByteCodeHelper.DynamicBinderMemberLookup<MH<object, bool>>(5, "de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet", "isAuthenticationEnabled", "()Z", getCallerID()));
			}
			return isAuthenticationEnabledMethod.Invoke(servlet);
		}

		internal static void invokeDisableAuthentication(object servlet) {
			if (disableAuthenticationMethod == null) {
				// Bound once like the other handles; later calls invoke the cached handle
				// directly.
				Volatile.Write(ref disableAuthenticationMethod, ByteCodeHelper.DynamicBinderMemberLookup<MHV<object>>(5, "de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet", "disableAuthentication", "()V", getCallerID()));
			}
			disableAuthenticationMethod.Invoke(servlet);
		}

		internal static RpcObjectRegistry invokeGetRegistry(object servlet) {
			if (getRegistryMethod == null) {
				// The cached handle returns whatever registry the servlet currently holds.
				Volatile.Write(ref getRegistryMethod, ByteCodeHelper.DynamicBinderMemberLookup<MH<object, RpcObjectRegistry>>(5, "de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet", "getRegistry", "()Lde.cyteren.com.rpc.server.RpcObjectRegistry;", getCallerID()));
			}
			return getRegistryMethod.Invoke(servlet);
		}

		internal static void invokeSetRegistry(object servlet, RpcObjectRegistry registry) {
			if (setRegistryMethod == null) {
				// Binds the servlet's registry setter on first use; invocation passes the registry
				// through unchanged.
				Volatile.Write(ref setRegistryMethod, ByteCodeHelper.DynamicBinderMemberLookup<MHV<object, RpcObjectRegistry>>(5, "de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet", "setRegistry", "(Lde.cyteren.com.rpc.server.RpcObjectRegistry;)V", getCallerID()));
			}
			setRegistryMethod.Invoke(servlet, registry);
		}

		[HideFromJava]
		static HttpXmlRpcServer() {
			// Initializes RpcServerBase before any static state of this class is used.
			RpcServerBase.__clinit();
		}

		/// <summary>
		/// Marker type whose instance identifies this class as the caller in the dynamic member
		/// lookups.
		/// </summary>
		private sealed class ServerCallerID : CallerID {
			internal ServerCallerID() {
			}
		}
	}
}
