/*
 * Runs the UCI client library against an XML-RPC server on loopback, in both directions. The
 * nested PhoneServer answers the UCP connection, service and system requests. A UciProxy with the
 * HTTP transport connects, asks for the server version and subscribes to system events. The test
 * then acts as the server by calling the client's callback server through an XML-RPC proxy. The
 * fixture itself implements UciSystemEvents, so that callback lands in
 * receiveGlobalLineConfigChange, which hands the configuration to the test thread through a
 * ManualResetEventSlim.
 */
using System.Threading;
using NUnit.Framework;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.xmlrpc.http;
using de.cyteren.com.rpc.xmlrpc.jetty;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.ucp.messages.events;
using de.cyteren.integration.uci.java.v30.ucp.messages.requests;
using de.cyteren.integration.uci.v30.client;
using de.cyteren.integration.uci.v30.client.transport.http;
using IKVM.Runtime;

namespace CYTEREN.Domain.UnitTests
{
    /// <summary>
    /// The fixture subscribes itself as the event listener below, which is why it implements
    /// UciSystemEvents.
    /// </summary>
    [ TestFixture ]
    public class UciClientTests : UciSystemEvents
    {
        #region Fields

        /// <summary>
        /// Set by the callback thread once the line configuration arrives; the test waits on it.
        /// </summary>
        private readonly ManualResetEventSlim _eventReceived = new ManualResetEventSlim();
        /// <summary>
        /// Written before the event is set, so the test reads it only after Wait returns true.
        /// </summary>
        private GlobalLineConfiguration _lineConfiguration;

        #endregion

        #region Methods

        [ Test ]
        public void TestRequestAndEventOverHttpTransport()
        {
            // The phone server side: the library's XML-RPC server on loopback, serving the stand-in.
            int serverPort = TestSupport.FreePort(), callbackPort = TestSupport.FreePort();
            // One object serves all three UCP request interfaces and is registered once for each
            // of them below.
            PhoneServer phoneServer = new PhoneServer();
            HttpXmlRpcServer server = HttpXmlRpcServer.createHttpServerWithHostName( "127.0.0.1", serverPort, "/xml-rpc" );
            server.setRegistry( new RpcObjectRegistry() );
            server.getRegistry().registerRpcObject( phoneServer, ClassLiteral<UcpConnectionRequests>.Value );
            server.getRegistry().registerRpcObject( phoneServer, ClassLiteral<UcpServiceRequests>.Value );
            server.getRegistry().registerRpcObject( phoneServer, ClassLiteral<UcpSystemRequests>.Value );
            // Started before the proxy is created, so that connect finds a listening server.
            server.startup();
            UciProxy proxy = null;
            try
            {
                // The client: the HTTP transport, with its own callback server for the server's events.
                proxy = UciProxyFactory.createWithTransportFactory( new HttpUcpTransportFactory( "127.0.0.1", callbackPort, "127.0.0.1", serverPort, false, null, null ) )
                                       .createUciProxy( "0001", "secret" );
                // As the next two asserts check, connect reaches PhoneServer.login, which sets
                // LoggedIn.
                proxy.connect();
                Assert.IsTrue( proxy.getConnectionState() );
                Assert.IsTrue( phoneServer.LoggedIn );

                // getRequests with a class literal returns a proxy for that request interface;
                // getServerVersion then goes over XML-RPC to PhoneServer.
                UciSystemRequests systemRequests = (UciSystemRequests) proxy.getRequests( ClassLiteral<UciSystemRequests>.Value );
                Assert.AreEqual( "7.1.0", systemRequests.getServerVersion() );

                // Subscribing passes the UCP service name to PhoneServer.subscribeEvents, which
                // the next line checks.
                Assert.IsTrue( proxy.subscribeEvents( this, ClassLiteral<UciSystemEvents>.Value ) );
                Assert.AreEqual( "ucp.v30.events.system", phoneServer.SubscribedEvents );
                // The server side calls the client's callback server for login 0001; the map arrives as a value object.
                URL callback = new URL( URL.Protocol.HTTP, "127.0.0.1", java.lang.Integer.valueOf( callbackPort ), "/" );
                // The user part names login 0001, the account the proxy connected with.
                callback.setUser( "0001" );
                // This proxy implements UcpSystemEvents over XML-RPC, aimed at the client's
                // callback server on callbackPort.
                UcpSystemEvents events = (UcpSystemEvents) new HttpXmlRpcClient().createRpcProxy( ClassLiteral<UcpSystemEvents>.Value, callback );
                java.util.HashMap lineConfig = new java.util.HashMap();
                lineConfig.put( "countryCode", "49" );
                // The server side sends a plain map; the client hands it to this fixture as a
                // GlobalLineConfiguration with the same country code.
                events.receiveGlobalLineConfigChange( lineConfig );
                // Waits up to 5 seconds for the callback thread.
                Assert.IsTrue( _eventReceived.Wait( 5000 ) );
                Assert.AreEqual( "49", _lineConfiguration.getCountryCode() );
            }
            finally
            {
                // proxy is still null if its creation threw; the client is disconnected before the
                // server is shut down, the reverse of setup.
                proxy?.disconnect();
                server.shutdown();
            }
        }

        /// <summary>
        /// Runs on the callback server's thread, not on the test thread.
        /// </summary>
        public void receiveGlobalLineConfigChange( GlobalLineConfiguration configuration )
        {
            _lineConfiguration = configuration;
            _eventReceived.Set();
        }

        /// <summary>
        /// Not used by this test, but part of UciSystemEvents.
        /// </summary>
        public void receivePermissionsChange( PermissionSetting permissions )
        {
        }

        #endregion

        #region Nested Types

        // Stand-in for the phone server: the UCP requests that log in, subscribe events and answer the version.
        private class PhoneServer : UcpConnectionRequests, UcpServiceRequests, UcpSystemRequests
        {
            /// <summary>
            /// Public fields that the test thread reads after the calls return.
            /// </summary>
            public bool LoggedIn;
            public string SubscribedEvents;

            /// <summary>
            /// Sets the flag and returns true, so connect succeeds; logout clears the flag again.
            /// </summary>
            public bool login() => LoggedIn = true;
            public void logout() => LoggedIn = false;
            /// <summary>
            /// Succeeds only while logged in.
            /// </summary>
            public bool keepAlive() => LoggedIn;
            public bool providesEvents( string serviceName ) => true;
            public bool providesRequests( string serviceName ) => true;
            public java.util.List getProvidedEvents() => new java.util.ArrayList();
            public java.util.List getProvidedRequests() => new java.util.ArrayList();
            public bool subscribeEvents( string serviceName ) { SubscribedEvents = serviceName; return true; }
            public void unsubscribeEvents( string serviceName ) { }
            public java.util.List getPermissions( string accountId ) => new java.util.ArrayList();
            public bool requestPermission( string permission ) => false;
            public java.util.Map getGlobalLineConfiguration() => new java.util.HashMap();
            public string getServerVersion() => "7.1.0";
            public java.util.Map getWebServerConfiguration() => new java.util.HashMap();
            public string getTimeZoneId() => "Europe/Berlin";
        }

        #endregion
    }
}
