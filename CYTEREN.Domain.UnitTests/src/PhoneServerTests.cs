/*
 * Runs calls, user states, logins and voicemail through the domain against a PhoneServerHost
 * started on loopback for each test. SetUp logs in three Client objects: Alice, Bob and Charlie,
 * with logins 11, 12 and 13 and numbers 201, 202 and 203. Each client has its own event service
 * and its own services. Tests act through each client's PhoneService, then poll the client's
 * mirrored call groups with WaitFor and WaitUntil until the server's events have moved the calls
 * to the expected UCI state. The helpers Call and Consult chain these steps, and TearDown disposes
 * the clients before the host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using de.cyteren.integration.uci.java.v30.values;
using DynamicData;
using NUnit.Framework;
using PhoneServer;
using CYTEREN.Domain.Models;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Services.Events;
using CYTEREN.Domain.Services.Phone;
using CYTEREN.Domain.Services.Uci;
using CYTEREN.Domain.Utils;
using CYTEREN.Utils;

namespace CYTEREN.Domain.UnitTests
{
    /// <summary>
    /// Jobs of the domain against the phone-server stand-in on loopback, joined as the program joins
    /// it: the UCI connection service logs in over XMPP, the UCI services follow its connection, and
    /// the floating call manager's PhoneService places and handles the calls.
    /// </summary>
    [ TestFixture ]
    public class PhoneServerTests
    {
        #region Fields

        private PhoneServerHost _host;
        private Client _alice;
        private Client _bob;
        private Client _charlie;

        #endregion

        #region Methods

        [ SetUp ]
        public void SetUp()
        {
            // A new host on fresh free ports for each test; UciPort is the port the clients log in
            // on.
            _host = new PhoneServerHost( "127.0.0.1", TestSupport.FreePort(), TestSupport.FreePort(), UserAccount.Load( PhoneServerHost.DefaultUsersFile ) );
            _host.Start();
            // Each constructor blocks until its user is logged in and has both its own user state
            // and a primary phone.
            _alice = new Client( _host, "11" );
            _bob = new Client( _host, "12" );
            _charlie = new Client( _host, "13" );
        }

        [ TearDown ]
        public void TearDown()
        {
            // The clients are disposed first, so their logouts still reach the running host.
            _alice.Dispose();
            _bob.Dispose();
            _charlie.Dispose();
            _host.Dispose();
        }

        [ Test ]
        public void TestOwnDoNotDisturbReachesWatchingUser()
        {
            // Bob reads Alice's state by account id 11; the test keeps polling the returned object
            // because the later event updates that same object.
            var watched = _bob.UserStates.GetUciUserStateAsync( 11, true ).Result;
            Assert.AreEqual( 11, watched!.AccountId );
            Assert.IsFalse( watched.DoNotDisturb );

            // Alice switches on her own do-not-disturb; Wait gives up after 5000 ms without
            // failing, so the checks below carry the result.
            _alice.UserStates.SetTelephonyDndAsync( true ).Wait( 5000 );

            // The server's user state event reaches the other user's cached state of Alice.
            Assert.IsTrue( SpinWait.SpinUntil( () => watched.DoNotDisturb, 5000 ) );
            Assert.IsTrue( _alice.UserStates.GetOwnUserStateAsync().Result.DoNotDisturb );
        }

        [ Test ]
        public void TestWrongPasswordGivesFailedAuthentication()
        {
            var eventService = new EventService( new List<EventType> { EventType.LocalEvent, EventType.Error } );
            // The collector takes only connection events of the UciConnectionStateEvent type,
            // which is where the login outcome is reported.
            var receiver = new EventCollector( new List<EventTypeFilter> { EventTypeFilter.ConnectionEvents }, new List<EventType> { EventType.UciConnectionStateEvent } );
            eventService.Register( receiver );

            // Login returns at once, and the outcome comes back as a state event read by Take
            // below.
            new UciConnectionService( eventService ).Login( new ConnectionSettings
            {
                NetworkHost = "127.0.0.1", UciPort = _host.UciPort, LoginId = "23", Password = PasswordEncryption.StringToSecureString( "wrong" )
            } );

            // Login 23 with the wrong password must end in the authentication failure state.
            Assert.AreEqual( UciConnectionState.ConnectionStateFailedAuthentication, receiver.Take<UciConnectionStateEvent>( 10000 ).ConnectionState );
        }

        [ Test ]
        public void TestCertificateNotIssuedForTheHostFailsTheLogin()
        {
            var eventService = new EventService( new List<EventType> { EventType.LocalEvent, EventType.Error } );
            var receiver = new EventCollector( new List<EventTypeFilter> { EventTypeFilter.ConnectionEvents }, new List<EventType> { EventType.UciConnectionStateEvent } );
            eventService.Register( receiver );

            // The stand-in's certificate names 127.0.0.1 alone; "localhost" reaches the same server under another name.
            new UciConnectionService( eventService ).Login( new ConnectionSettings
            {
                NetworkHost = "localhost", UciPort = _host.UciPort, LoginId = "11", Password = PasswordEncryption.StringToSecureString( "secret" )
            } );

            // A rejected certificate gives the general failed state rather than the authentication
            // one, so the two causes stay distinct.
            Assert.AreEqual( UciConnectionState.ConnectionStateFailed, receiver.Take<UciConnectionStateEvent>( 10000 ).ConnectionState );
        }

        [ Test ]
        public void TestCallIsPlacedRingsIsAnsweredAndHungUpOnBothSides()
        {
            // Call returns only after both sides are connected, and it hands back Alice's
            // participant id, which is used to hang up.
            var alice = Call( _alice, _bob );
            _alice.WaitFor( "202", CallState.CONNECTED );

            // Hanging up on one side must clear the call groups of both sides.
            _alice.Phone.HangupCall( alice );
            _alice.WaitForNoCalls();
            _bob.WaitForNoCalls();
        }

        [ Test ]
        public void TestHeldCallIsRetrieved()
        {
            var alice = Call( _alice, _bob );
            // On Alice's side, a held call shows in the UCI state converted from PARKED.
            _alice.Phone.Hold( alice );
            _alice.WaitFor( "202", CallState.PARKED );

            _alice.Phone.Resume( alice );
            _alice.WaitFor( "202", CallState.CONNECTED );
            // Both sides must be connected again after the resume.
            _bob.WaitFor( "201", CallState.CONNECTED );
        }

        [ Test ]
        public void TestAttendedTransferConnectsTheTwoOthers()
        {
            // Alice calls Bob, holds him and consults Charlie, who answers.
            var consultation = Consult( _alice, Call( _alice, _bob ), _charlie );

            // The transfer joins Bob and Charlie and takes Alice out, so she has no calls left
            // while each of the others sees the other connected.
            _alice.Phone.TransferConsultationCall( consultation );
            _alice.WaitForNoCalls();
            _bob.WaitFor( "203", CallState.CONNECTED );
            _charlie.WaitFor( "202", CallState.CONNECTED );
        }

        [ Test ]
        public void TestConferenceOfThreeAndOneLeaving()
        {
            var alice = Call( _alice, _bob );
            var consultation = Consult( _alice, alice, _charlie );

            // The held call and the consultation are passed by participant id to be joined in one
            // conference.
            _alice.Phone.Conference( new List<string> { alice, consultation } );
            foreach ( var client in new[] { _alice, _bob, _charlie } )
            {
                // Every client must see one group whose conference lists two participants, namely
                // the two other users.
                client.WaitUntil( groups => groups.Count == 1 && Items( groups[ 0 ].ConnectConferenceParticipants() ).Count == 2, "conference of three" );
            }

            // Bob leaves: his part ends, the two others stay in the conference.
            _bob.Phone.HangupCall( _bob.Groups().Single().PrimaryCallParticipant!.CallParticipantId );
            _bob.WaitForNoCalls();
            // Alice keeps one group whose only other conference participant is Charlie at 203.
            _alice.WaitUntil( groups => groups.Count == 1 && Items( groups[ 0 ].ConnectConferenceParticipants() ).Single().PeerNumber.EndsWith( "203" ), "conference with Charlie" );
        }

        [ Test ]
        public void TestCallSentToVoicemailShowsInVoicemailList()
        {
            // Bob calls Alice, and she does not answer.
            _bob.Phone.PlaceCallWithPhone( "201" );
            var ringing = _alice.WaitFor( "202", CallState.RINGING );
            // The mailbox list loads from the server, so it must hold an entry before its first
            // mailbox id can be used.
            Assert.IsTrue( SpinWait.SpinUntil( () => _alice.Voicemails.MailboxInfos.Count > 0, 5000 ) );

            _alice.Phone.TransferToVoicemail( ringing.CallParticipantId, _alice.Voicemails.MailboxInfos[ 0 ].MailboxId );
            // Bob's call, now connected to the mailbox, still shows Alice's number as its peer;
            // hanging up ends the message.
            _bob.Phone.HangupCall( _bob.WaitFor( "201", CallState.CONNECTED ).CallParticipantId );
            _alice.WaitForNoCalls();

            // Alice's new-voicemail folder is read over a range from one day back to one minute
            // ahead, newest first.
            var entries = _alice.Voicemails.GetVoiceMailListAsync( DateTime.Now.AddMinutes( 1 ), DateTime.Now.AddDays( -1 ), string.Empty, UciVoiceFolder.VoicemailNew,
                                                                  UciVoicemailListEntryProperties.VoicemailStartTime, UciOrderDirection.OrderDescending, 0, 10 ).Result;
            // The single message is from Bob at 202.
            Assert.AreEqual( "202", entries!.Single().PhoneNumber );
        }

        /// <summary>The items that a list holds now.</summary>
        private static List<T> Items<T>( IObservable<IChangeSet<T>> list )
        {
            // Takes a snapshot: only the changes delivered during Subscribe reach the list,
            // because the subscription is disposed at once.
            var items = new List<T>();
            list.Subscribe( changes => items.Clone( changes ) ).Dispose();
            return items;
        }

        /// <summary>The caller places a call, the callee's phone rings and the callee answers; gives the caller's participant id.</summary>
        private static string Call( Client caller, Client callee )
        {
            caller.Phone.PlaceCallWithPhone( callee.Number );
            // The caller's participant shows ringback first; its id is kept, and the tests go on
            // using it after the call connects.
            var calling = caller.WaitFor( callee.Number, CallState.RINGBACK );
            // The callee answers the participant that rings with the caller's number.
            callee.Phone.AnswerCall( callee.WaitFor( caller.Number, CallState.RINGING ).CallParticipantId );
            callee.WaitFor( caller.Number, CallState.CONNECTED );
            caller.WaitFor( callee.Number, CallState.CONNECTED );
            return calling.CallParticipantId;
        }

        /// <summary>The caller consults the third from the call, which is held meanwhile; the third answers. Gives the consultation's participant id.</summary>
        private static string Consult( Client caller, string call, Client third )
        {
            caller.Phone.PlaceConsultationCall( third.Number, call, PhoneNumberSource.Manual );
            third.Phone.AnswerCall( third.WaitFor( caller.Number, CallState.RINGING ).CallParticipantId );
            // The first call is held while the consultation rings, so exactly one of the caller's
            // participants is in the parked state.
            caller.WaitUntil( groups => groups.SelectMany( group => Items( group.ConnectParticipants() ) ).Count( p => p.UciCallState == UciUtils.ConvertCallState( CallState.PARKED ) ) == 1, "held call" );
            // The consultation shows in the CONSULT state with the third user's number.
            return caller.WaitFor( third.Number, CallState.CONSULT ).CallParticipantId;
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// One program's domain: its events, the UCI connection logged in as the user, and the
        /// services of the floating call manager, as Bootstrapper creates them.
        /// </summary>
        private sealed class Client : IDisposable
        {
            public readonly UciConnectionService Connection;
            public readonly UciUserStateService UserStates;
            public readonly UciVoicemailListService Voicemails;
            public readonly PhoneService Phone;
            public readonly string Number;
            /// <summary>
            /// Disposed in order in Dispose: the group subscription first, then the PhoneService
            /// and the UCI services it uses.
            /// </summary>
            private readonly List<IDisposable> _services = new List<IDisposable>();
            /// <summary>
            /// Mirror of PhoneService's call groups; the subscription writes it and Groups reads
            /// it, both under a lock on the list.
            /// </summary>
            private readonly List<CallGroup> _groups = new List<CallGroup>();

            public Client( PhoneServerHost host, string loginId )
            {
                // The user's number is looked up by login id among the host's accounts, so a login
                // id missing from them throws here.
                Number = host.Users.Single( user => user.LoginId == loginId ).Number;
                var eventService = new EventService( new List<EventType> { EventType.LocalEvent, EventType.Error } );
                var converter = new PhoneNumberConverterService( false, eventService );
                Connection = new UciConnectionService( eventService );
                UserStates = new UciUserStateService( Connection, eventService );
                Voicemails = new UciVoicemailListService( Connection, eventService, converter );
                var conferences = new UciConferenceService( Connection, eventService );
                var calls = new UciCallService( Connection, eventService, conferences );
                var phones = new UciPhoneService( Connection, eventService );
                var callbacks = new UciCallCompletionBusySubscriberService( Connection, eventService );
                // PhoneService takes the UCI call, conference, phone and callback services built
                // on this connection.
                Phone = new PhoneService( eventService, calls, conferences, phones, callbacks, null, null, converter );
                // The subscription is made before Login, so the mirror holds every group from the
                // first event on.
                _services.AddRange( new IDisposable[] { Phone.Connect().Subscribe( changes => { lock ( _groups ) _groups.Clone( changes ); } ), Phone, calls, conferences, phones, callbacks } );
                Connection.Login( new ConnectionSettings
                {
                    NetworkHost = "127.0.0.1", UciPort = host.UciPort, LoginId = loginId, Password = PasswordEncryption.StringToSecureString( "secret" )
                } );
                Assert.IsTrue( Connection.WaitForUciConnectionState( UciConnectionState.ConnectionStateLoggedIn, TimeSpan.FromSeconds( 10 ) ).Result );
                // The user's own state must carry the login id as its account id, so login ids
                // here are parsed as numbers.
                Assert.IsTrue( SpinWait.SpinUntil( () => UserStates.GetOwnUserStateAsync().Result.AccountId == int.Parse( loginId ), 5000 ) );
                var primaryPhone = new ManualResetEventSlim();
                // The constructor waits until a non-empty primary phone is reported, and the
                // subscription is dropped once it is.
                using ( phones.PrimaryPhoneChanged.Subscribe( phone => { if ( !string.IsNullOrEmpty( phone ) ) primaryPhone.Set(); } ) )
                {
                    Assert.IsTrue( primaryPhone.Wait( 5000 ), "no primary phone" );
                }
            }

            public List<CallGroup> Groups()
            {
                // A copy taken under the lock, so callers can read it while changes keep arriving.
                lock ( _groups ) return _groups.ToList();
            }

            public void WaitUntil( Func<List<CallGroup>, bool> condition, string what )
            {
                // On timeout, the message names the user's number, the awaited step and every
                // participant with its state.
                Assert.IsTrue( SpinWait.SpinUntil( () => condition( Groups() ), 5000 ), $"{Number}: no {what}; " + Describe() );
            }

            /// <summary>The participant of the call with the peer once it is in the server's state.</summary>
            public CallParticipant WaitFor( string peerNumber, CallState state )
            {
                // found is set inside the predicate, so after the wait it holds the match from the
                // check that passed.
                CallParticipant found = null;
                // EndsWith matches the peer by suffix, so 202 also matches a longer number that
                // ends in 202.
                WaitUntil( groups => ( found = groups.SelectMany( group => Items( group.ConnectParticipants() ) )
                                                     .FirstOrDefault( p => p.PeerNumber.EndsWith( peerNumber ) && p.UciCallState == UciUtils.ConvertCallState( state ) ) ) != null,
                           $"call with {peerNumber} in {state}" );
                return found;
            }

            public void WaitForNoCalls() => WaitUntil( groups => groups.Count == 0, "end of the calls" );

            private string Describe() =>
                string.Join( " | ", Groups().SelectMany( group => Items( group.ConnectParticipants() ) ).Select( p => $"{p.PeerNumber} {p.UciCallState}" ) );

            public void Dispose()
            {
                // Logs out and waits up to 5 seconds for the logged-out state before the services
                // are disposed.
                Connection.Logout( true );
                Connection.WaitForUciConnectionState( UciConnectionState.ConnectionStateLoggedOut, TimeSpan.FromSeconds( 5 ) ).Wait();
                _services.ForEach( service => service.Dispose() );
                // User states and voicemails are not in _services, so they are disposed here.
                UserStates.Dispose();
                Voicemails.Dispose();
            }
        }

        #endregion
    }
}
