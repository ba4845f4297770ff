/*
 * Tests the REST side of the client in two ways. The first test registers the event, login and
 * users services in the Splat Locator and drives them only through an XmppConfigurationEvent,
 * while Serve answers on an HttpListener thread and records each request line. The second runs the
 * RestApi server from PhoneServer.Rest and calls RestLoginService and RestContactsService
 * directly. In the first test the shared ConcurrentQueue records the order of the HTTP calls, and
 * the test reads it only after a RestConnectionStateEvent arrives. Both tests take a free loopback
 * port and point ConnectionSettings at it through ManualWebPortOverride.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IO.Swagger.Api;
using IO.Swagger.Client;
using NUnit.Framework;
using PhoneServer;
using PhoneServer.Rest;
using Splat;
using CYTEREN.Domain.Models;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Services.Events;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Rest;
using CYTEREN.Domain.Services.Rest.Interfaces;

namespace CYTEREN.Domain.UnitTests
{
    /// <summary>
    /// The REST services as Bootstrapper joins them, against an HTTP listener on loopback that
    /// answers as the phone server's REST interface.
    /// </summary>
    [ TestFixture ]
    public class RestServiceTests
    {
        #region Methods

        /// <summary>
        /// Checks that one configuration event drives the whole chain: the login posts the account,
        /// the token from the answer goes out as a Bearer header on the own-user request, and the
        /// users service then reports the name from that answer.
        /// </summary>
        [ Test ]
        public void TestRestLoginAfterUciLoginGivesTokenThatUsersServiceSends()
        {
            var eventService = new EventService( new List<EventType> { EventType.LocalEvent, EventType.Error } );
            // The REST services are created after this registration, so any Locator lookup they
            // make on construction finds this instance.
            Locator.CurrentMutable.RegisterConstant<IEventService>( eventService );
            Locator.CurrentMutable.RegisterConstant<IRestLoginService>( new RestLoginService() );
            Locator.CurrentMutable.RegisterConstant<IRestUsersService>( new RestUsersService() );
            // Take below throws away every event of another type that it passes, so this collector
            // waits only for the connection state.
            var receiver = new EventCollector( new List<EventTypeFilter> { EventTypeFilter.ConnectionEvents }, new List<EventType> { EventType.RestConnectionStateEvent } );
            eventService.Register( receiver );

            int port = TestSupport.FreePort();
            // Serve adds one line per request, made of the method, the path and the Authorization
            // header when there is one. The test compares the whole queue in order and also puts
            // it in Take's failure message.
            var requests = new ConcurrentQueue<string>();
            using var listener = new HttpListener();
            // HttpListener prefixes must end with a slash; only paths below /rest/ reach Serve.
            listener.Prefixes.Add( $"http://127.0.0.1:{port}/rest/" );
            listener.Start();
            // Serve runs on a pool thread and loops until Stop or disposal makes GetContext throw.
            var serverTask = Task.Run( () => Serve( listener, requests ) );

            // The account of the UCI login, as UciConnectionService hands it on after its login.
            var password = new SecureString();
            // Serve matches the plain text in the JSON login body, so the login service has to
            // read the SecureString back out.
            foreach ( char c in "secret" ) password.AppendChar( c );
            ( (IEventService) eventService ).Enqueue( new XmppConfigurationEvent(
                new ConnectionSettings { NetworkHost = "127.0.0.1", ManualWebPortOverride = port.ToString(), LoginId = "0001", Password = password } ) );

            // Waits up to 10 seconds. On time-out the message lists the requests seen so far, for
            // example only "POST /rest/login" if the users call never came.
            var state = receiver.Take<RestConnectionStateEvent>( 10000, string.Join( " | ", requests ) );
            Assert.IsTrue( state.RestConnected );
            Assert.AreEqual( "Ada Lovelace", Locator.Current.GetService<IRestUsersService>()!.GetOwnName() );
            // Exactly two requests in this order: a retry, or a users call without the token,
            // fails here.
            CollectionAssert.AreEqual( new[] { "POST /rest/login", "GET /rest/users/me Bearer tok-1" }, requests );
            // Stop makes GetContext in Serve throw, which ends its loop; the using declaration
            // then disposes the listener.
            listener.Stop();
        }

        /// <summary>
        /// Against the RestApi server with one account, checks the login, that a client without a
        /// token is refused, and that a contact can be created and then found.
        /// </summary>
        [ Test ]
        public async Task TestRestLoginToPhoneServerGivesTokenAndCreatedContactIsFound()
        {
            int port = TestSupport.FreePort();
            using var restApi = new RestApi( new List<UserAccount> { new UserAccount( "0001", "secret", "Ada Lovelace", "201" ) } );
            restApi.Start( $"http://127.0.0.1:{port}/" );
            // The service gets its own EventService with no event types, and the configuration
            // event is handed straight to OnEventReceived instead of going through a queue.
            var restLoginService = new RestLoginService( new EventService( new List<EventType>() ) );
            var password = new SecureString();
            foreach ( char c in "secret" ) password.AppendChar( c );
            await restLoginService.OnEventReceived( new XmppConfigurationEvent(
                new ConnectionSettings { NetworkHost = "127.0.0.1", ManualWebPortOverride = port.ToString(), LoginId = "0001", Password = password } ) );

            Assert.IsNotEmpty( await restLoginService.GetAuthTokenAsync() );
            // A ContactsApi with a fresh Configuration carries no token, so the server answers
            // 401, which the generated client raises as an ApiException with ErrorCode 401.
            var refused = Assert.ThrowsAsync<ApiException>( () => new ContactsApi( new Configuration( $"http://127.0.0.1:{port}/rest" ) ).GetTagsAsync() );
            Assert.AreEqual( 401, refused.ErrorCode );

            // A new contact as the edit card saves it: built by the server, filled in, created.
            var contactsService = new RestContactsService( restLoginService );
            var entry = await contactsService.CreateAddressBookEntryConstructAsync( "Hopper", "+49 201 555", null, true );
            // No contact has this number yet, so the server returns a new entry.
            Assert.IsFalse( entry.IsExistingContact );
            // Only the first name is filled in here; the family name passed at construction is
            // already in the entry, as the search result shows.
            entry.Attributes.First( attribute => attribute.DisplayKey == IO.Swagger.Model.Attribute.DisplayKeyEnum.FIRSTNAME ).Value = "Grace";
            Assert.IsTrue( await contactsService.CreateOrUpdateAddressBookEntryDetailsAsync( entry, true ) );

            // The lower-case fragment "hopp" finds the entry, so this search matches part of the
            // family name regardless of case.
            var found = await contactsService.SearchAddressBookEntriesWithDetailsAsync( "hopp", 0, 50, null );
            Assert.AreEqual( 1, found.Count );
            Assert.AreEqual( "Grace Hopper", found[ 0 ].Name );
            Assert.AreEqual( "+49 201 555", found[ 0 ].PhoneNumbers.Single().Number );
            // Building an entry again for the same number now finds the saved contact.
            Assert.IsTrue( ( await contactsService.CreateAddressBookEntryConstructAsync( null, "+49 201 555", null, true ) ).IsExistingContact );
        }

        // The REST interface: a login with the UCI account gives a token, the own user needs it.
        private static void Serve( HttpListener listener, ConcurrentQueue<string> requests )
        {
            // IsListening turns false after Stop; a Stop that happens during GetContext is caught
            // below instead.
            while ( listener.IsListening )
            {
                HttpListenerContext context;
                try
                {
                    // Blocks until a request arrives.
                    context = listener.GetContext();
                }
                catch ( HttpListenerException )
                {
                    // Thrown when the listener stops while GetContext is waiting; this ends the
                    // serving thread.
                    return;
                }
                catch ( ObjectDisposedException )
                {
                    return;
                }

                // The body is read in full first, so the JSON login fields can be matched as text.
                string body = new StreamReader( context.Request.InputStream ).ReadToEnd();
                string authorization = context.Request.Headers[ "Authorization" ];
                string path = context.Request.Url!.AbsolutePath;
                requests.Enqueue( $"{context.Request.HttpMethod} {path}{( authorization != null ? " " + authorization : "" )}" );
                string answer = null;
                // The match is on exact JSON fragments without spaces, so the login only gets a
                // 200 if it is sent as compact JSON with these property names.
                if ( path == "/rest/login" && body.Contains( "\"loginId\":\"0001\"" ) && body.Contains( "\"password\":\"secret\"" ) )
                {
                    answer = "{\"token\":\"tok-1\"}";
                }
                else if ( path == "/rest/users/me" && authorization == "Bearer tok-1" )
                {
                    answer = "{\"firstName\":\"Ada\",\"familyName\":\"Lovelace\"}";
                }

                // Any request that matches neither case gets a 401 with an empty body.
                context.Response.StatusCode = answer != null ? 200 : 401;
                byte[] bytes = Encoding.UTF8.GetBytes( answer ?? string.Empty );
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write( bytes, 0, bytes.Length );
                // Close sends the response and releases the context.
                context.Response.Close();
            }
        }

        #endregion
    }
}
