/*
 * Runs the soft-phone and TAPI paths over SipEndpoint from PjSipWrapper and TapiLineDevice from
 * TapiLine. The services are created, registered in the Splat Locator and driven only by events
 * enqueued on a real EventService, which SetUp creates and registers anew for each test. The SIP
 * test feeds a soft-phone configuration, waits for the registration event, then makes the engine
 * report incoming calls and reads the call and audio events an EventCollector gathers. The TAPI
 * test feeds a line configuration and a UCI call state, polls the line for the call, and checks
 * that a dial on the line reaches IUciCallService, whose calls a DispatchProxy records. Each test
 * tears down its services in finally.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using NUnit.Framework;
using PjSipWrapper;
using Splat;
using TapiLine;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci.Phone;
using CYTEREN.Domain.Services.Events;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Phone;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.SIP;
using CYTEREN.Domain.Services.SIP.Interfaces;
using CYTEREN.Domain.Services.TAPI;
using CYTEREN.Domain.Services.TAPI.Interfaces;
using CYTEREN.Domain.Services.Uci;
using CYTEREN.Domain.Services.Uci.Interfaces;

namespace CYTEREN.Domain.UnitTests
{
    /// <summary>
    /// The soft phone over the SIP engine stand-in and the TAPI line stand-in, with the services
    /// created and registered in the Locator as Bootstrapper does and events through the real
    /// EventService.
    /// </summary>
    [ TestFixture ]
    public class SoftPhoneTests
    {
        #region Fields

        /// <summary>
        /// Created and registered in SetUp before each test; Enqueue sends events through it.
        /// </summary>
        private EventService _eventService;

        #endregion

        #region Methods

        [ SetUp ]
        public void SetUp()
        {
            _eventService = new EventService( new List<EventType> { EventType.LocalEvent, EventType.Error } );
            // Registered before any service is created, so a service that looks up IEventService
            // in the Locator gets this test's instance.
            Locator.CurrentMutable.RegisterConstant<IEventService>( _eventService );
        }

        /// <summary>
        /// Checks two incoming calls. A plain one only rings, while one whose Call-Info carries
        /// answer-after=0 is answered at once and ends up Confirmed.
        /// </summary>
        [ Test ]
        public void TestIncomingSipCallRingsAndAutoAnswerCallIsAnswered()
        {
            // Take throws away every event of another type it passes, so the Takes below must
            // follow the order in which these events arrive.
            var receiver = new EventCollector( new List<EventTypeFilter> { EventTypeFilter.CallEvents, EventTypeFilter.AudioEvents, EventTypeFilter.ConnectionEvents },
                                                new List<EventType> { EventType.SipIncomingCallEvent, EventType.AudioStateEvent, EventType.SipRegistrationStateEvent } );
            _eventService.Register( receiver );
            // The stack is initialised before the service is created, and torn down in finally
            // after the service is disposed.
            SipService.InitializeSipStack();
            Locator.CurrentMutable.RegisterConstant<ISipService>( new SipService() );
            // Read back through the Locator as the concrete type, for HasCall and Dispose.
            var sipService = (SipService) Locator.Current.GetService<ISipService>();
            try
            {
                // The soft phone configuration after the login adds the account.
                var config = new SoftPhoneConfig();
                config.setSipUserId( "4711" );
                config.setSipPassword( "secret" );
                config.setRealm( "pbx.test" );
                Enqueue( new UciSoftPhoneConfigurationEvent( new UciSoftPhoneConfiguration( config ) ) );
                // The registration event carries PjAccountId, which ReceiveCall needs to deliver
                // calls to this account.
                var registration = receiver.Take<SipRegistrationStateEvent>();

                // Makes the engine report an incoming call on the account and returns its call id.
                // The UCI call-id header ties this SIP call to server call uci-1.
                var ringingCallId = SipEndpoint.ReceiveCall( registration.PjAccountId, "sip-1", "\"Alice\" <sip:11@pbx.test>",
                                                             new Dictionary<string, string> { { SipService.UciCallIdHeader, "uci-1" }, { "Alert-Info", "<internal>" } } );
                var incoming = receiver.Take<SipIncomingCallEvent>();
                Assert.AreEqual( ringingCallId, incoming.PjCallId );
                Assert.AreEqual( "uci-1", incoming.UciCallId );
                var ringing = receiver.Take<AudioStateEvent>();
                Assert.AreEqual( PhoneAudioState.Ringing, ringing.PhoneAudioState );
                Assert.AreEqual( ringingCallId, ringing.PjCallId );
                // Peer number and name come from the From value: the user part of the SIP URI and
                // the quoted display name.
                Assert.AreEqual( "11", ringing.PeerNumber );
                Assert.AreEqual( "Alice", ringing.PeerName );
                // The service now knows the call by its UCI id.
                Assert.IsTrue( sipService.HasCall( "uci-1" ) );

                // A call that the user places from the soft phone is answered at once.
                var autoCallId = SipEndpoint.ReceiveCall( registration.PjAccountId, "sip-2", "<sip:12@pbx.test>",
                                                          new Dictionary<string, string> { { SipService.UciCallIdHeader, "uci-2" }, { "Call-Info", "<sip:pbx.test>;answer-after=0" } } );
                // This call's Call-Info carries answer-after=0, which the asserts below expect to
                // trigger an immediate answer.
                Assert.AreEqual( autoCallId, receiver.Take<SipIncomingCallEvent>().PjCallId );
                var connected = receiver.Take<AudioStateEvent>();
                Assert.AreEqual( PhoneAudioState.Connected, connected.PhoneAudioState );
                Assert.AreEqual( autoCallId, connected.PjCallId );
                // The answered call is Confirmed in the engine while the first is still Incoming,
                // so only the marked call was answered.
                Assert.AreEqual( SipCallState.Confirmed, SipEndpoint.GetCalls().Single( call => call.CallId == autoCallId ).State );
                Assert.AreEqual( SipCallState.Incoming, SipEndpoint.GetCalls().Single( call => call.CallId == ringingCallId ).State );
            }
            finally
            {
                // Teardown runs in reverse order of setup: the service first, then the stack it
                // was created on.
                sipService.Dispose();
                SipService.UnInitializeSipStack();
            }
        }

        /// <summary>
        /// Checks both directions of the TAPI line. A server call shows on the line with its caller
        /// number in national form, and a number dialled on the line is placed through
        /// IUciCallService.
        /// </summary>
        [ Test ]
        public void TestPhoneCallShowsOnTapiLineAndTapiDialReachesPhoneService()
        {
            // DispatchProxy.Create builds an IUciCallService whose calls all go to
            // UciCallServiceStandIn.Invoke.
            var uciCallService = DispatchProxy.Create<IUciCallService, UciCallServiceStandIn>();
            // Registered in order of dependency, so each service, if it looks up others on
            // construction, finds the ones registered before it.
            Locator.CurrentMutable.RegisterConstant<IPhoneNumberConverterService>( new PhoneNumberConverterService( false ) );
            Locator.CurrentMutable.RegisterConstant( uciCallService );
            Locator.CurrentMutable.RegisterConstant<IUciPhoneService>( new UciPhoneService() );
            Locator.CurrentMutable.RegisterConstant<IPhoneService>( new PhoneService() );
            Locator.CurrentMutable.RegisterConstant<ITapiService>( new TapiService() );
            var tapiService = Locator.Current.GetService<ITapiService>();
            var phoneService = (PhoneService) Locator.Current.GetService<IPhoneService>();
            try
            {
                // Country code 49 is the one the caller number below carries, so that number
                // counts as being in the own country.
                Enqueue( new UciGlobalLineConfigurationEvent( "49", "030", "0", 3, new List<string>(), new List<UciNumberRange>() ) );
                // In national form +49301234567 becomes 0301234567: the +49 is replaced by 0, as
                // the assertion below shows.
                tapiService!.SetTapiCallerIdFormat( PhoneNumberFormat.National );

                // An incoming call with an international number of the own country shows in the national form.
                var call = new Call();
                call.setId( "tapi-call-1" );
                call.setState( CallState.RINGING );
                call.setCaller( java.lang.Boolean.FALSE );
                call.setCallerNumber( "+49301234567" );
                call.setCalledNumber( "200" );
                call.setTimestamp( new java.util.Date() );
                // With caller set to false and state RINGING, the line is expected to show this
                // call as Offering.
                Enqueue( new UciCallStateEvent { Call = call } );
                TapiCallInfo tapiCall = null;
                // Polls for up to 5 seconds, since the event reaches the line on another thread;
                // the lambda keeps the found call in tapiCall.
                Assert.IsTrue( SpinWait.SpinUntil( () => ( tapiCall = TapiLineDevice.GetCalls().FirstOrDefault( x => x.CallId == "tapi-call-1" ) ) != null, 5000 ) );
                Assert.AreEqual( TapiCallState.Offering, tapiCall!.State );
                Assert.AreEqual( "0301234567", tapiCall.CallerId );

                // A TAPI program dials; the phone service places the call on the server.
                TapiLineDevice.RequestMakeCall( "0301234599" );
                // The number arrives as dialled, in national form and unchanged, as the third
                // argument of PlaceCallWithPhoneAsync.
                Assert.IsTrue( UciCallServiceStandIn.PlacedNumbers.TryTake( out var placedNumber, 5000 ) );
                Assert.AreEqual( "0301234599", placedNumber );
            }
            finally
            {
                ( (TapiService) tapiService! ).Dispose();
                // Only TapiService and PhoneService are disposed; the other registered services
                // are left as they are.
                phoneService.Dispose();
            }
        }

        /// <summary>
        /// Enqueues on this test's EventService through its IEventService interface.
        /// </summary>
        private void Enqueue( EventBase eventBase )
        {
            ( (IEventService) _eventService ).Enqueue( eventBase );
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Stand-in for the phone server's call requests: notes the numbers placed.
        /// </summary>
        public class UciCallServiceStandIn : DispatchProxy
        {
            /// <summary>
            /// Static, so it is shared by all instances and tests; a number one test does not take
            /// stays here for the next test.
            /// </summary>
            public static readonly BlockingCollection<string> PlacedNumbers = new BlockingCollection<string>();

            /// <summary>
            /// Every call made on the proxied interface lands here; only PlaceCallWithPhoneAsync is
            /// recorded.
            /// </summary>
            protected override object Invoke( MethodInfo targetMethod, object[] args )
            {
                if ( targetMethod!.Name == nameof( IUciCallService.PlaceCallWithPhoneAsync ) )
                {
                    // The third argument is the dialled number.
                    PlacedNumbers.Add( (string) args![2] );
                    return Task.FromResult<string>( null );
                }

                // Other methods get a completed Task if they return plain Task, and null
                // otherwise.
                return targetMethod.ReturnType == typeof( Task ) ? Task.CompletedTask : null;
            }
        }

        #endregion
    }
}
