/*
 * Tests phone, call list, number conversion and connection services without a server. SetUp
 * creates a fresh EventService and registers it, a phone number converter and a connection service
 * in Splat's Locator; each test registers the further UCI services it needs before creating the
 * service under test. Inputs go in either as events enqueued on the event service or as server
 * callbacks invoked directly on the UCI services. Results are read from DynamicData change sets,
 * cloned into lists under a lock and polled with SpinWait.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using DynamicData;
using NUnit.Framework;
using Splat;
using CYTEREN.Domain.Models;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Events;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Phone;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies;

namespace CYTEREN.Domain.UnitTests
{
    /// <summary>
    /// Jobs of the domain services as the program joins them: created and registered in the
    /// Locator as Bootstrapper does, events through the real EventService, no phone server.
    /// </summary>
    [ TestFixture ]
    public class DomainServiceTests
    {
        #region Fields

        private EventService _eventService;

        #endregion

        #region Methods

        [ SetUp ]
        public void SetUp()
        {
            // Only the LocalEvent and Error types are passed to the event service; the connection
            // test registers its own collector for connection state events.
            _eventService = new EventService( new List<EventType> { EventType.LocalEvent, EventType.Error } );
            Locator.CurrentMutable.RegisterConstant<IEventService>( _eventService );
            Locator.CurrentMutable.RegisterConstant<IPhoneNumberConverterService>( new PhoneNumberConverterService( false ) );
            // SetUp runs again before every test, so each test gets new registered instances.
            Locator.CurrentMutable.RegisterConstant<IUciConnectionService>( new UciConnectionService() );
        }

        [ Test ]
        public void TestPhoneServiceGroupsConsultationCallAndDropsGroupAfterHangup()
        {
            Locator.CurrentMutable.RegisterConstant<IUciCallService>( new UciCallService() );
            Locator.CurrentMutable.RegisterConstant<IUciPhoneService>( new UciPhoneService() );
            var phoneService = new PhoneService();
            var callGroups = new List<CallGroup>();
            // The callback may run off the test thread, so Clone here and the read in
            // GroupedCallIds both lock the list.
            using var subscription = phoneService.Connect().Subscribe( changes => { lock ( callGroups ) callGroups.Clone( changes ); } );

            Enqueue( new UciCallStateEvent { Call = NewCall( "call-1", CallState.CONNECTED, null ) } );
            // call-2 names call-1 as its consultation reference, so both are expected in one
            // group, "call-1,call-2".
            Enqueue( new UciCallStateEvent { Call = NewCall( "call-2", CallState.RINGBACK, "call-1" ) } );
            // Waits up to 5 s, and on failure the message shows the grouping last seen.
            Assert.IsTrue( SpinWait.SpinUntil( () => GroupedCallIds( callGroups ) == "call-1,call-2", 5000 ), GroupedCallIds( callGroups ) );

            // The group stays while one of its calls goes on, and goes with the last one.
            Enqueue( new UciCallStateEvent { Call = NewCall( "call-1", CallState.HANGUP, null ) } );
            Assert.IsTrue( SpinWait.SpinUntil( () => GroupedCallIds( callGroups ) == "call-2", 5000 ), GroupedCallIds( callGroups ) );
            // The consultation's hangup still carries its reference; afterwards no group is left,
            // so the joined text is empty.
            Enqueue( new UciCallStateEvent { Call = NewCall( "call-2", CallState.HANGUP, "call-1" ) } );
            Assert.IsTrue( SpinWait.SpinUntil( () => GroupedCallIds( callGroups ) == string.Empty, 5000 ), GroupedCallIds( callGroups ) );
            phoneService.Dispose();
        }

        [ Test ]
        public void TestServerLineConfigurationReachesPhoneNumberConverter()
        {
            var converter = Locator.Current.GetService<IPhoneNumberConverterService>();
            var servicesService = new UciServicesService();

            // The server's line configuration event, as the UCI client hands it to the system service.
            var configuration = new GlobalLineConfiguration();
            // Country 49, area 030 and external prefix 0 are the line settings the expected
            // numbers below are built on.
            configuration.setCountryCode( "49" );
            configuration.setAreaCode( "030" );
            configuration.setExternalPrefix( "0" );
            servicesService.receiveGlobalLineConfigChange( configuration );

            // "0" dials out, then the national number with its trunk prefix.
            string phoneNumber = null, convertedNumber = null, normalizedNumber = null;
            Assert.IsTrue( SpinWait.SpinUntil( () =>
            {
                // The loop converts again on every spin until the normalized number starts with a
                // plus, which shows the line configuration has reached the converter.
                converter!.ConvertPhoneNumber( "0 030 1234567", PhoneNumberSource.Manual, out phoneNumber, out convertedNumber, out normalizedNumber );
                return normalizedNumber.StartsWith( "+" );
            }, 5000 ), normalizedNumber );
            // Expected: phoneNumber and convertedNumber lose the leading external 0 and the
            // spaces, and normalizedNumber replaces the trunk 0 of 030 with +49, giving
            // +49301234567.
            Assert.AreEqual( "0301234567", phoneNumber );
            Assert.AreEqual( "+49301234567", normalizedNumber );
            Assert.AreEqual( "0301234567", convertedNumber );
            servicesService.Dispose();
        }

        [ Test ]
        public void TestCallListShowsOnlyNewEntriesOfItsFolder()
        {
            // The concrete UciCallListService is fetched back so the test can invoke its server
            // callback newCallListEntry directly.
            Locator.CurrentMutable.RegisterConstant<IUciCallListService>( new UciCallListService() );
            Locator.CurrentMutable.RegisterConstant<IUciGroupService>( new UciGroupService() );
            var uciCallListService = (UciCallListService) Locator.Current.GetService<IUciCallListService>();
            var callListService = new CallListService();
            var entries = new List<UciCallListEntry>();
            var redials = new List<UciCallListEntry>();
            using var entriesSubscription = callListService.Connect().Subscribe( changes => { lock ( entries ) entries.Clone( changes ); } );
            using var redialsSubscription = callListService.ConnectRedials().Subscribe( changes => { lock ( redials ) redials.Clone( changes ); } );
            // Before the login the filter is kept for the first load.
            callListService.Load( new CallListFilter( CallFolder.Missed, TimeFilter.LastSeven, GroupFilter.Own ), true );

            // New entries as the server reports them to the UCI call list service.
            uciCallListService.newCallListEntry( NewCallListEntry( "answered-in", CallListEntryDirection.INBOUND, CallListEntryResult.ANSWERED ) );
            uciCallListService.newCallListEntry( NewCallListEntry( "outgoing", CallListEntryDirection.OUTBOUND, CallListEntryResult.ANSWERED ) );
            // The same outgoing call again, hidden by the filter: the redials keep it once.
            uciCallListService.newCallListEntry( NewCallListEntry( "outgoing", CallListEntryDirection.OUTBOUND, CallListEntryResult.ANSWERED ) );
            uciCallListService.newCallListEntry( NewCallListEntry( "missed-in", CallListEntryDirection.INBOUND, CallListEntryResult.MISSED ) );

            // Both lists are awaited before the exact checks. Only missed-in passes the Missed
            // folder, answered-in appears in neither list, and the outgoing call appears once in
            // the redials despite two entries.
            Assert.IsTrue( SpinWait.SpinUntil( () => { lock ( entries ) return entries.Count > 0; }, 5000 ) );
            Assert.IsTrue( SpinWait.SpinUntil( () => { lock ( redials ) return redials.Count > 0; }, 5000 ) );
            lock ( entries )
            {
                CollectionAssert.AreEqual( new[] { "missed-in" }, entries.Select( entry => entry.Id ).ToList() );
            }

            lock ( redials )
            {
                CollectionAssert.AreEqual( new[] { "outgoing" }, redials.Select( entry => entry.Id ).ToList() );
            }

            callListService.Dispose();
        }

        [ Test ]
        public void TestLoginToUnreachableServerReportsBadGateway()
        {
            // Collects connection events of the UciConnectionStateEvent type from the event
            // service.
            var receiver = new EventCollector( new List<EventTypeFilter> { EventTypeFilter.ConnectionEvents }, new List<EventType> { EventType.UciConnectionStateEvent } );
            _eventService.Register( receiver );
            var password = new SecureString();
            password.AppendChar( 'x' );
            var connectionService = Locator.Current.GetService<IUciConnectionService>();

            // Uses a port from TestSupport.FreePort, where the test expects nothing to answer.
            connectionService!.Login( new ConnectionSettings { NetworkHost = "127.0.0.1", UciPort = TestSupport.FreePort(), LoginId = "0001", Password = password } );

            // Blocks up to 30 s for the first state event, which the test expects to report the
            // failure.
            var connectionState = receiver.Take<UciConnectionStateEvent>( 30000 );
            // 502 is the code the test expects for an unreachable server, together with the failed
            // state.
            Assert.AreEqual( 502, connectionState.ErrorCode );
            Assert.AreEqual( UciConnectionState.ConnectionStateFailed, connectionState.ConnectionState );
            Assert.IsFalse( connectionState.UciConnected );
        }

        private void Enqueue( EventBase eventBase )
        {
            ( (IEventService) _eventService ).Enqueue( eventBase );
        }

        /// <summary>
        /// A plain call passes null as its consultation reference; the caller flag, called number
        /// and current timestamp fill the rest.
        /// </summary>
        private static Call NewCall( string id, CallState state, string referenceOfConsultation )
        {
            var call = new Call();
            call.setId( id );
            call.setState( state );
            call.setCaller( java.lang.Boolean.TRUE );
            call.setCalledNumber( "200" );
            call.setTimestamp( new java.util.Date() );
            call.setReferenceOfConsultation( referenceOfConsultation );
            return call;
        }

        /// <summary>
        /// Joins the ids within a group with commas and the groups with bars, e.g. groups [a, b]
        /// and [c] give "a,b|c"; no groups give an empty string.
        /// </summary>
        private static string GroupedCallIds( List<CallGroup> callGroups )
        {
            lock ( callGroups )
            {
                return string.Join( "|", callGroups.Select( callGroup => string.Join( ",", callGroup.CallParticipantIds ) ) );
            }
        }

        /// <summary>
        /// Every entry uses caller 100, called 200 and the current time, so only id, direction and
        /// result tell entries apart.
        /// </summary>
        private static CallListEntry NewCallListEntry( string id, CallListEntryDirection direction, CallListEntryResult result )
        {
            var entry = new CallListEntry();
            entry.setId( id );
            entry.setDirection( direction );
            entry.setResult( result );
            entry.setCallerNumber( "100" );
            entry.setCalledNumber( "200" );
            entry.setStartTime( new java.util.Date() );
            return entry;
        }

        #endregion
    }
}
