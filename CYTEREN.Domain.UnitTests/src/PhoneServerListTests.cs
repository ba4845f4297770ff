/*
 * Runs the list, fax and function key services against a PhoneServerHost started on loopback for
 * each test. SetUp registers the shared event service, Bob's logged-in connection and a group
 * service in the Splat Locator. Each test then registers the UCI service it needs, creates the
 * service under test and mirrors its change stream into a locked list. Alice logs in through LogIn
 * with an event service of her own, and the checks poll the mirrored lists with SpinWait until the
 * server's events have arrived. TearDown logs out every connection made by LogIn before the host
 * is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DynamicData;
using NUnit.Framework;
using PhoneServer;
using Splat;
using CYTEREN.Domain.Models;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.FunctionKeys;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Events;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies;
using CYTEREN.Utils;

namespace CYTEREN.Domain.UnitTests
{
    /// <summary>
    /// Jobs of the list, fax and function key services against the phone-server stand-in on loopback:
    /// Bob's services are registered as Bootstrapper does, Alice gets services of her own; each user's
    /// UciConnectionService logs in over XMPP, so the server's events reach the services over the connection.
    /// </summary>
    [ TestFixture ]
    public class PhoneServerListTests
    {
        #region Fields

        private PhoneServerHost _host;
        /// <summary>
        /// Holds the connections created by LogIn; NUnit reuses one fixture instance for all tests,
        /// so TearDown empties this list after logging each one out.
        /// </summary>
        private readonly List<UciConnectionService> _connections = new List<UciConnectionService>();

        #endregion

        #region Methods

        [ SetUp ]
        public void SetUp()
        {
            // A new host on fresh free ports for each test, with the accounts of the default users
            // file; in the checks below, login 11 is Alice at 201 and login 12 is Bob at 202.
            _host = new PhoneServerHost( "127.0.0.1", TestSupport.FreePort(), TestSupport.FreePort(), UserAccount.Load( PhoneServerHost.DefaultUsersFile ) );
            _host.Start();
            var eventService = new EventService( new List<EventType> { EventType.LocalEvent, EventType.Error } );
            Locator.CurrentMutable.RegisterConstant<IEventService>( eventService );
            // LogIn blocks until Bob is logged in, so his connection is already live when it is
            // registered.
            Locator.CurrentMutable.RegisterConstant<IUciConnectionService>( LogIn( "12", eventService ) );
            Locator.CurrentMutable.RegisterConstant<IUciGroupService>( new UciGroupService() );
        }

        [ TearDown ]
        public void TearDown()
        {
            _connections.ForEach( connection => connection.Logout( true ) );
            _connections.Clear();
            _host.Dispose();
        }

        [ Test ]
        public async Task TestFaxSentThroughFaxServiceShowsInReceiversFaxList()
        {
            Locator.CurrentMutable.RegisterConstant<IUciFaxListService>( new UciFaxListService() );
            using var faxListService = new FaxListService();
            var faxes = new List<UciFaxListEntry>();
            // Clone applies each DynamicData change set to the plain list; the lock keeps the
            // polling below from reading the list while a change set is being applied.
            using var subscription = faxListService.Connect().Subscribe( changes => { lock ( faxes ) faxes.Clone( changes ); } );
            faxListService.Load( null, true );
            var aliceEvents = new EventService( new List<EventType> { EventType.LocalEvent, EventType.Error } );
            var alice = LogIn( "11", aliceEvents );
            using var aliceFaxService = new UciFaxService( alice, aliceEvents );
            using var aliceFaxListService = new UciFaxListService( alice, aliceEvents );
            // The temporary file's text is read back from Bob's copy at the end, which ties the
            // received fax to this file.
            var pdfFile = Path.GetTempFileName();
            File.WriteAllText( pdfFile, "fax" );

            Assert.IsNotEmpty( await aliceFaxService.SendFaxAsync( "202", pdfFile ) );

            // Bob's list gets the fax only through the server's event over his connection, so the
            // test waits up to 5000 ms for exactly one entry.
            Assert.IsTrue( SpinWait.SpinUntil( () => { lock ( faxes ) return faxes.Count == 1; }, 5000 ) );
            Assert.AreEqual( "201 Alice", $"{faxes[ 0 ].PhoneNumber} {faxes[ 0 ].Name}" );
            // Bob's registered fax list service fetches the fax's file by id, and its content must
            // be the text Alice sent.
            Assert.AreEqual( "fax", File.ReadAllText( await Locator.Current.GetService<IUciFaxListService>()!.GetFaxFileAsync( faxes[ 0 ].Id ) ) );
            // Alice's own list service reads her sent folder for today, where the entry names the
            // receiver, Bob at 202.
            var sent = await aliceFaxListService.GetFaxListAsync( DateTime.Today.AddDays( 1 ), DateTime.Today, UciFaxFolder.FaxSent, string.Empty,
                                                                  UciFaxListEntryProperties.FaxReceptionTime, UciOrderDirection.OrderDescending, 0, 50 );
            Assert.AreEqual( new[] { "202 Bob" }, sent.Select( entry => $"{entry.PhoneNumber} {entry.Name}" ).ToArray() );
            File.Delete( pdfFile );
        }

        [ Test ]
        public async Task TestMissedCallShowsInCallListAndTakesComment()
        {
            Locator.CurrentMutable.RegisterConstant<IUciCallListService>( new UciCallListService() );
            using var callListService = new CallListService();
            var calls = new List<UciCallListEntry>();
            using var subscription = callListService.Connect().Subscribe( changes => { lock ( calls ) calls.Clone( changes ); } );
            callListService.Load( null, true );
            var aliceEvents = new EventService( new List<EventType> { EventType.LocalEvent, EventType.Error } );
            using var aliceCalls = new UciCallService( LogIn( "11", aliceEvents ), aliceEvents );

            // Alice hangs up before Bob answers: the call ends in Bob's call list as missed.
            await aliceCalls.HangupCallAsync( ( await aliceCalls.PlaceCallWithPhoneAsync( "201", string.Empty, "202" ) )! );

            Assert.IsTrue( SpinWait.SpinUntil( () => { lock ( calls ) return calls.Count == 1; }, 5000 ) );
            Assert.AreEqual( "201", calls[ 0 ].PhoneNumber );
            // The comment is edited through Bob's registered call list service, so his name is
            // recorded as its author.
            await Locator.Current.GetService<IUciCallListService>()!.EditCommentAsync( calls[ 0 ].Id, "call back" );
            // The edit reaches the mirrored list only as a change set from the server's event,
            // hence the wait.
            Assert.IsTrue( SpinWait.SpinUntil( () => { lock ( calls ) return calls[ 0 ].Comment == "call back"; }, 5000 ) );
            Assert.AreEqual( "Bob", calls[ 0 ].CommentAuthor );
        }

        [ Test ]
        public async Task TestPressedModuleKeyStateReachesUsersFunctionKeys()
        {
            Locator.CurrentMutable.RegisterConstant<IUciFunctionKeyService>( new UciFunctionKeyService() );
            // Resolves the instance just registered back through the Locator.
            var functionKeyService = Locator.Current.GetService<IUciFunctionKeyService>()!;
            var keys = new List<UciFunctionKey>();
            using var subscription = functionKeyService.Connect().Subscribe( changes => { lock ( keys ) keys.Clone( changes ); } );
            // Waits for Bob's two function keys to arrive from the server before pressing one.
            Assert.IsTrue( SpinWait.SpinUntil( () => { lock ( keys ) return keys.Count == 2; }, 5000 ) );

            await functionKeyService.PressKeyAsync( "module-12", string.Empty );

            // The key turns Active only when the server's state event comes back; Single also
            // fails if the id appears more than once or not at all.
            Assert.IsTrue( SpinWait.SpinUntil( () => { lock ( keys ) return keys.Single( key => key.Id == "module-12" ).State == UciFunctionKeyState.Active; }, 5000 ) );
            ( (IDisposable) functionKeyService ).Dispose();
        }

        /// <summary>The user's UCI connection, logged in to the stand-in as the program logs in.</summary>
        private UciConnectionService LogIn( string loginId, IEventService eventService )
        {
            // Login returns before the login has finished; WaitForUciConnectionState waits up to
            // 10 seconds for the logged-in state, and Result blocks the test on it.
            var connection = new UciConnectionService( eventService );
            connection.Login( new ConnectionSettings
            {
                NetworkHost = "127.0.0.1", UciPort = _host.UciPort, LoginId = loginId, Password = PasswordEncryption.StringToSecureString( "secret" )
            } );
            Assert.IsTrue( connection.WaitForUciConnectionState( UciConnectionState.ConnectionStateLoggedIn, TimeSpan.FromSeconds( 10 ) ).Result );
            // The connection is tracked only after the assertion passes, so that TearDown logs it
            // out.
            _connections.Add( connection );
            return connection;
        }

        #endregion
    }
}
