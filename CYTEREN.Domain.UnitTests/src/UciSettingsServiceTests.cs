/*
 * Tests three UCI settings services, for redirects, FMC phones and queues. Each is built on a
 * LoggedInConnection that hands out a small nested server class as its request interface. Each
 * test reads what the service loads from its server, changes something, then calls the service's
 * own event method with the server's answer and checks that the objects the service already handed
 * out are updated in place. The redirect and queue results arrive as DynamicData change sets on
 * another thread and are cloned into locked lists; FMC phones are read through GetFmcPhonesAsync.
 * The static New helpers build the Java value objects that both the servers and the event calls
 * use.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using DynamicData;
using NUnit.Framework;
using CYTEREN.Domain.Models;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.IQueue;
using CYTEREN.Domain.Models.Uci.Redirect;
using CYTEREN.Domain.Services.Events;
using CYTEREN.Domain.Services.Uci;
using CYTEREN.Domain.Services.Uci.Interfaces;
using ArrayList = java.util.ArrayList;
using Integer = java.lang.Integer;

namespace CYTEREN.Domain.UnitTests
{
    /// <summary>
    /// Jobs of the UCI settings services against a small in-test server that implements the UCI
    /// request interfaces the services call; the server's events are the services' own event methods.
    /// </summary>
    [ TestFixture ]
    public class UciSettingsServiceTests
    {
        #region Fields

        /// <summary>
        /// Created anew for each test in SetUp and passed to each service's constructor.
        /// </summary>
        private EventService _eventService;

        #endregion

        #region Methods

        [ SetUp ]
        public void SetUp()
        {
            _eventService = new EventService( new List<EventType> { EventType.LocalEvent, EventType.Error } );
        }

        /// <summary>
        /// The service loads one disabled ALWAYS redirect and sends an update; the object it holds
        /// changes only when the server's change event arrives.
        /// </summary>
        [ Test ]
        public void TestRedirectSettingIsSentAndFollowsServerChange()
        {
            var server = new RedirectServer();
            // GetRequests on the connection hands out RedirectServer as UciRedirectRequests.
            using var service = new UciRedirectService( new LoggedInConnection( server ), _eventService );
            var settings = new List<UciRedirectSetting>();
            // Clone applies each change set to the list; the lock keeps the test thread from
            // reading it halfway through a change.
            using var subscription = service.Connect().Subscribe( changes => { lock ( settings ) settings.Clone( changes ); } );
            // Waits up to 5 seconds for the initial load of the single setting.
            Assert.IsTrue( SpinWait.SpinUntil( () => { lock ( settings ) return settings.Count == 1; }, 5000 ) );
            UciRedirectSetting setting;
            lock ( settings ) setting = settings[ 0 ];
            Assert.IsFalse( setting.IsEnabled );

            // The update goes to the server with destination 200 of type phone number, timeout 20
            // and enabled set, as the asserts below show.
            service.SetRedirectSettingAsync( setting, "200", UciRedirectSettingDestinationType.PhoneNumber, "200", null, 20, true ).Wait( 5000 );

            // RedirectServer keeps what setRedirectSetting received; TryTake waits up to 5 seconds
            // for it.
            Assert.IsTrue( server.Sent.TryTake( out var sent, 5000 ) );
            Assert.AreEqual( RedirectSettingType.ALWAYS, sent!.getType() );
            // Type ALWAYS and called number 100 come from the loaded setting, not from the
            // arguments of the call.
            Assert.AreEqual( "100", sent.getCalledNumber() );
            Assert.AreEqual( "200", sent.getDestination() );
            Assert.AreEqual( RedirectSettingDestinationType.PHONENUMBER, sent.getDestinationType() );
            Assert.AreEqual( 20, sent.getTimeout() );
            Assert.IsTrue( sent.isEnabled() );
            // Nothing changes until the server reports the change; then the held setting follows it.
            Assert.IsFalse( setting.IsEnabled );

            // The sent setting is fed back as the server's change event, wrapped in a Java list.
            var changed = new ArrayList();
            changed.add( sent );
            service.redirectSettingsChanged( changed );

            // The same object now carries the new values, so nothing bound to it needs a new item.
            Assert.IsTrue( SpinWait.SpinUntil( () => setting.IsEnabled, 5000 ) );
            Assert.AreEqual( "200", setting.Destination );
            Assert.AreEqual( 20, setting.Timeout );
            // Still one element, and the same object: the change updated it in place instead of
            // adding a setting.
            lock ( settings ) CollectionAssert.AreEqual( new[] { setting }, settings );
        }

        /// <summary>
        /// FMC phones are read once and saved with changes; the kept list then follows the server's
        /// change event.
        /// </summary>
        [ Test ]
        public void TestFmcPhonesAreLoadedSavedAndFollowServerChange()
        {
            var server = new FmcPhoneServer();
            // One inactive phone with id 3.
            server.Phones.Add( NewFmcPhone( 3, "01711111111", false ) );
            using var service = new UciFmcPhoneService( new LoggedInConnection( server ), _eventService );

            // Passing true reads from the server, which RedirectServer's counterpart counts in
            // Reads.
            var phones = service.GetFmcPhonesAsync( true ).Result;
            Assert.AreEqual( 1, phones.Count );
            Assert.AreEqual( 3, phones[ 0 ].FmcId );
            Assert.AreEqual( "01711111111", phones[ 0 ].Number );

            phones[ 0 ].Number = "01722222222";
            phones[ 0 ].Active = true;
            // The save sends a server FmcPhone carrying the id, number and active flag from the
            // edited model.
            service.SaveFmcPhoneAsync( phones[ 0 ] ).Wait( 5000 );
            Assert.IsTrue( server.Saved.TryTake( out var saved, 5000 ) );
            Assert.AreEqual( 3, saved!.getFmcId() );
            Assert.AreEqual( "01722222222", saved.getNumber() );
            Assert.IsTrue( saved.isActive() );

            // The server's change event replaces the kept list without a new request.
            var changed = new ArrayList();
            changed.add( saved );
            service.fmcPhonesChangedEvent( changed );
            // Passing false serves the kept list: Reads is still 1, so no second server read
            // happened.
            phones = service.GetFmcPhonesAsync( false ).Result;
            Assert.AreEqual( 1, server.Reads );
            Assert.AreEqual( "01722222222", phones.Single().Number );
            Assert.IsTrue( phones.Single().Active );
        }

        /// <summary>
        /// The queue's statistics and agents, loaded at start, follow the server's events.
        /// </summary>
        [ Test ]
        public void TestQueueStatisticsAndAgentsFollowServerEvents()
        {
            var server = new QueueServer();
            using var service = new UciQueueService( new LoggedInConnection( server ), _eventService );
            // Waits for the queue settings loaded when the service is created; QueueServer has
            // exactly one.
            Assert.IsTrue( SpinWait.SpinUntil( () => service.GetUciQueueSettings().Count == 1, 5000 ) );

            // Callers name the queue by account id 700, the server by setting id 7.
            var statistics = service.GetUciQueueStatistics( 700 );
            var agents = new List<UciQueueAgent>();
            using var subscription = service.ConnectAgents( 700 ).Subscribe( changes => { lock ( agents ) agents.Clone( changes ); } );
            // The failure message shows the count seen, for example 0 if the statistics never
            // loaded.
            Assert.IsTrue( SpinWait.SpinUntil( () => statistics.CallersInQueue == 2, 5000 ), statistics.CallersInQueue.ToString() );
            Assert.IsTrue( SpinWait.SpinUntil( () => { lock ( agents ) return agents.Count == 1; }, 5000 ) );
            UciQueueAgent agent;
            lock ( agents ) agent = agents[ 0 ];
            // Agent 11, logged in, is what QueueServer returns for queue 7.
            Assert.AreEqual( 11, agent.AccountId );
            Assert.IsTrue( agent.UciQueueAgentState.IsLoggedIn );

            // The statistics event moves the count from 2 to 5 on the object the test already
            // holds.
            service.queueStatisticsEvent( NewStatistics( 700, 5 ) );
            service.queueAgentStateChanged( NewAgentState( 11, 700, false ) );

            // Checked without waiting, so the held statistics object must already be updated when
            // queueStatisticsEvent returns.
            Assert.AreEqual( 5, statistics.CallersInQueue );
            // The agent state is updated on another thread, hence the wait.
            Assert.IsTrue( SpinWait.SpinUntil( () => !agent.UciQueueAgentState.IsLoggedIn, 5000 ) );
            // Still one agent, and the same object.
            lock ( agents ) CollectionAssert.AreEqual( new[] { agent }, agents );
        }

        private static FmcPhone NewFmcPhone( int fmcId, string number, bool active )
        {
            var fmcPhone = new FmcPhone();
            fmcPhone.setFmcId( fmcId );
            fmcPhone.setNumber( number );
            fmcPhone.setActive( active );
            // Schedules is set to an empty Java list rather than left unset.
            fmcPhone.setSchedules( new ArrayList() );
            return fmcPhone;
        }

        private static QueueStatistics NewStatistics( int queueAccountId, int callersInQueue )
        {
            var statistics = new QueueStatistics();
            statistics.setAccountId( queueAccountId );
            // The setting id is always 7, the only id QueueServer answers for.
            statistics.setId( 7 );
            statistics.setCallersInQueue( callersInQueue );
            return statistics;
        }

        private static QueueAgentState NewAgentState( int accountId, int queueAccountId, bool loggedIn )
        {
            var agentState = new QueueAgentState();
            agentState.setAccountId( accountId );
            agentState.setQueueAccountId( queueAccountId );
            agentState.setLoggedIn( loggedIn );
            // The name is "Agent " plus the account id, for example "Agent 11".
            agentState.setName( "Agent " + accountId );
            return agentState;
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Server with one redirect: ALWAYS for number 100, disabled.
        /// </summary>
        private class RedirectServer : UciRedirectRequests
        {
            /// <summary>
            /// Each setRedirectSetting call adds the received setting here for the test to take.
            /// </summary>
            public readonly BlockingCollection<RedirectSetting> Sent = new BlockingCollection<RedirectSetting>();

            /// <summary>
            /// Only type ALWAYS has a setting; every other type gets an empty list.
            /// </summary>
            public java.util.List getRedirectSettings( RedirectSettingType type, string id, RedirectSettingProperties orderBy, OrderDirection orderDirection )
            {
                var list = new ArrayList();
                if ( type == RedirectSettingType.ALWAYS )
                {
                    var setting = new RedirectSetting();
                    setting.setType( RedirectSettingType.ALWAYS );
                    setting.setCalledNumber( "100" );
                    setting.setCalledNumberId( "100" );
                    setting.setDestinationType( RedirectSettingDestinationType.PHONENUMBER );
                    setting.setDestination( "" );
                    list.add( setting );
                }

                return list;
            }

            public void setRedirectSetting( RedirectSetting setting ) => Sent.Add( setting );

            public void setRedirectSettings( java.util.List settings ) => throw new NotSupportedException();
        }

        private class FmcPhoneServer : UciFmcPhoneRequests
        {
            /// <summary>
            /// Filled by the test before the service reads from it.
            /// </summary>
            public readonly List<FmcPhone> Phones = new List<FmcPhone>();
            public readonly BlockingCollection<FmcPhone> Saved = new BlockingCollection<FmcPhone>();
            /// <summary>
            /// Incremented atomically on each getFmcPhones call, so the test can tell a server read
            /// from a read of the kept list.
            /// </summary>
            public int Reads;

            public void saveFmcPhone( FmcPhone fp ) => Saved.Add( fp );

            public void deleteFmcPhone( FmcPhone fp ) => throw new NotSupportedException();

            public java.util.List getFmcPhones()
            {
                Interlocked.Increment( ref Reads );
                var list = new ArrayList();
                // A new Java list on each call, holding the same FmcPhone objects.
                Phones.ForEach( phone => list.add( phone ) );
                return list;
            }
        }

        /// <summary>
        /// Server with queue setting 7 (account 700), two callers waiting and agent 11 logged in.
        /// </summary>
        private class QueueServer : UciQueueRequests
        {
            public java.util.List getQueueSettings()
            {
                var setting = new QueueSetting();
                setting.setId( 7 );
                setting.setAccountId( 700 );
                setting.setName( "Support" );
                var list = new ArrayList();
                list.add( setting );
                return list;
            }

            public QueueSetting getQueueSetting( int queueId ) => throw new NotSupportedException();

            /// <summary>
            /// Agents exist only for id 7; any other id gets an empty list.
            /// </summary>
            public java.util.List getQueueAgents( int queueId )
            {
                var list = new ArrayList();
                if ( queueId == 7 )
                {
                    list.add( NewAgentState( 11, 700, true ) );
                }

                return list;
            }

            public java.util.List getQueueCalls() => new ArrayList();

            public void grabQueueCaller( int queueId, string callId, string phoneId ) => throw new NotSupportedException();

            /// <summary>
            /// Returns null for any id other than 7.
            /// </summary>
            public QueueStatistics getQueueStatistics( int queueId ) => queueId == 7 ? NewStatistics( 700, 2 ) : null;
        }

        #endregion
    }
}
