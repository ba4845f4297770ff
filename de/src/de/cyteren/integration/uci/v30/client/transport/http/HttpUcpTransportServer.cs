/*
 * Runs a local XML-RPC server over HTTP or HTTPS that receives event calls from the remote server,
 * and tracks which login tokens listen to which events interfaces. Listener bookkeeping lives in
 * eventReceiverRegistry. When a distributor exists for an events class, it is published as an
 * RpcObject on the server's registry, and the server is started on that first registration.
 * Removing listeners unregisters the class and shuts the server down once its registry is empty.
 * The three listener methods are synchronized on the instance, and a JVM shutdown hook stops the
 * server on exit.
 */
using System.Runtime.CompilerServices;
using java.lang;
using java.util;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.xmlrpc.jetty;
using org.apache.commons.lang3;

namespace de.cyteren.integration.uci.v30.client.transport.http;

internal partial class HttpUcpTransportServer : Object
{
    /// <summary>
    /// Per token and events class, holds listeners and hands out a distributor per class; a null
    /// distributor after a removal is taken as the signal to unregister that class from the server.
    /// </summary>
    private readonly HttpUcpTransportEventsReceiverRegistry eventReceiverRegistry = new HttpUcpTransportEventsReceiverRegistry();

    // Receives the server's event calls at the callback address that is sent with each request.
    private HttpXmlRpcServer httpXmlRpcServer;

    /// <summary>
    /// The host must be non-empty and the port positive; with secure set, the key store path must
    /// be non-empty and the password non-null, though an empty password passes.
    /// </summary>
    internal HttpUcpTransportServer(LoginUrlAuthTokenConverter converter, string applicationHost, int applicationPort, bool secure, string keyStorePath, string keyStorePassword)
    {
        Validate.notEmpty(applicationHost, "applicationHost=empty", new object[0]);
        if (applicationPort <= 0)
        {
            throw new IllegalArgumentException("applicationPort must not be less or equal to zero");
        }
        else
        {
            if (secure)
            {
                Validate.notEmpty(keyStorePath, "keyStorePath=empty", new object[0]);
                Validate.notNull((object)keyStorePassword, "keyStorePassword=null", new object[0]);
            }

            // The server is only created here; it is started lazily by ensureServerIsStarted when
            // events are first registered.
            this.createServer(converter, applicationHost, applicationPort, secure, keyStorePath, keyStorePassword);
        }
    }

    private void createServer(LoginUrlAuthTokenConverter converter, string applicationHost, int applicationPort, bool secure, string keyStorePath, string keyStorePassword)
    {
        if (secure)
        {
            // The same key store path and password are passed in both argument pairs of the
            // factory method; the context path is the root.
            this.httpXmlRpcServer = HttpXmlRpcServer.createHttpsServerWithHostName(applicationHost, applicationPort, "/", keyStorePath, keyStorePassword, keyStorePath, keyStorePassword);
        }
        else
        {
            this.httpXmlRpcServer = HttpXmlRpcServer.createHttpServerWithHostName(applicationHost, applicationPort, "/");
        }

        // A fresh, empty object registry; stopServerIfNoLongerRequired uses its emptiness to
        // decide when to shut down.
        this.httpXmlRpcServer.setRegistry(new RpcObjectRegistry());
        this.httpXmlRpcServer.enableAuthentication((RpcAuthTokenConverter)converter);
        // The hook keeps a reference to this instance so it can reach the server field at JVM
        // exit.
        Runtime.getRuntime().addShutdownHook((Thread)new ShutdownHook(this));
    }

    internal virtual void addCallbackUrl(LoginUrlAuthToken token)
    {
        // Writes the local server's address into the token's URL so the remote side knows where to
        // call back; the server need not be running yet.
        token.getUrl().setCallbackUrl(this.httpXmlRpcServer.getServerAddress());
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal virtual void removeEventsListeners(LoginUrlAuthToken token)
    {
        // Every events class dropped for this token is unregistered in turn, and each unregister
        // may stop the server once nothing is left.
        Collection removedEvents = this.eventReceiverRegistry.removeEventsListeners(token);
        Iterator iterator = removedEvents.iterator();

        while (iterator.hasNext())
        {
            Class eventsClass = (Class)iterator.next();
            this.unregisterEvents(eventsClass);
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal virtual void addEventsListener(LoginUrlAuthToken token, object listener, Class eventsClass)
    {
        // The listener is added before looking up the distributor so the lookup sees it; if
        // starting the server fails, the addition is rolled back before rethrowing so registry and
        // server stay in step.
        this.eventReceiverRegistry.addEventsListener(token, listener, eventsClass);
        object distributor = this.eventReceiverRegistry.getEventsDistributor(eventsClass);
        if (distributor != null)
        {
            try
            {
                this.registerEvents(token, distributor, eventsClass);
            }
            catch (UcpConnectionFailedException)
            {
                this.eventReceiverRegistry.removeEventsListener(token, eventsClass);
                throw;
            }
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal virtual void removeEventsListener(LoginUrlAuthToken token, Class eventsClass)
    {
        this.eventReceiverRegistry.removeEventsListener(token, eventsClass);
        object distributor = this.eventReceiverRegistry.getEventsDistributor(eventsClass);
        if (distributor == null)
        {
            // Only when no distributor remains for the class is it removed from the server; other
            // tokens' listeners keep it registered.
            this.unregisterEvents(eventsClass);
        }
    }

    private void registerEvents(LoginUrlAuthToken token, object distributor, Class eventsClass)
    {
        this.ensureServerIsStarted();
        // The RpcObject exposes the methods of the events interface and dispatches them to the
        // distributor.
        RpcObject rpcObject = RpcObject.createRpcObjectWithInterfaceMethods(eventsClass, distributor, null,
            ikvm.runtime.Util.getClassFromTypeHandle(typeof(LoginUrlAuthToken).TypeHandle));
        this.httpXmlRpcServer.getRegistry().registerRpcObject(rpcObject);
    }

    private void unregisterEvents(Class eventsClass)
    {
        this.httpXmlRpcServer.getRegistry().unregisterRpcObject(eventsClass);
        this.stopServerIfNoLongerRequired();
    }

    private void ensureServerIsStarted()
    {
        if (!this.httpXmlRpcServer.isRunning())
        {
            this.startServer();
        }
    }

    private void stopServerIfNoLongerRequired()
    {
        // An empty registry means no events class is published any more, so the server is not
        // needed.
        if (this.httpXmlRpcServer.getRegistry().isEmpty())
        {
            this.stopServer();
        }
    }

    private void startServer()
    {
        try
        {
            this.httpXmlRpcServer.startup();
        }
        catch (RpcException ex)
        {
            // Wraps the RPC failure as a transport failure; addEventsListener catches this type to
            // undo its registry change.
            throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Could not start http XML-RPC server", ex);
        }
    }

    private void stopServer()
    {
        // Shutdown errors are swallowed, so an unregister completes even if stopping the server
        // fails.
        try
        {
            this.httpXmlRpcServer.shutdown();
        }
        catch (global::System.Exception)
        {
        }
    }

    internal class ShutdownHook : Thread
    {
        internal HttpUcpTransportServer server;

        internal ShutdownHook(HttpUcpTransportServer server)
        {
            this.server = server;
        }

        public override void run()
        {
            try
            {
                // Reads the outer instance's private field directly; any error at exit is ignored.
                this.server.httpXmlRpcServer.shutdown();
            }
            catch (global::System.Exception)
            {
            }
        }
    }
}
