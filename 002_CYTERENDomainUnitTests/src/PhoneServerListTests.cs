using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using DynamicData;
using NUnit.Framework;
using PhoneServer;
using PhoneServer.Uci;
using Splat;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Events;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies;

namespace CYTEREN.Domain.UnitTests
{
    /// <summary>
    /// Jobs of the list services against the phone server's lists: Bob's services are registered as
    /// Bootstrapper does, Alice's get their own connection; each logged-in connection hands out the
    /// server's request objects of its user and keeps the listeners that the server's events reach.
    /// </summary>
    [ TestFixture ]
    public class PhoneServerListTests
    {
        #region Fields

        private ListsHost _host;
        private LoggedInConnection _bob;

        #endregion

        #region Methods

        [ SetUp ]
        public void SetUp()
        {
            _host = new ListsHost();
            _bob = _host.Connect( "12" );
            Locator.CurrentMutable.RegisterConstant<IEventService>( new EventService( new List<EventType> { EventType.LocalEvent, EventType.Error } ) );
            Locator.CurrentMutable.RegisterConstant<IUciConnectionService>( _bob );
            Locator.CurrentMutable.RegisterConstant<IUciGroupService>( new UciGroupService() );
        }

        [ Test ]
        public async Task TestFaxSentThroughFaxServiceShowsInReceiversFaxList()
        {
            Locator.CurrentMutable.RegisterConstant<IUciFaxListService>( new UciFaxListService() );
            using var faxListService = new FaxListService();
            var faxes = new List<UciFaxListEntry>();
            using var subscription = faxListService.Connect().Subscribe( changes => { lock ( faxes ) faxes.Clone( changes ); } );
            faxListService.Load( null, true );
            var alice = _host.Connect( "11" );
            var aliceEvents = new EventService( new List<EventType>() );
            using var aliceFaxService = new UciFaxService( alice, aliceEvents );
            using var aliceFaxListService = new UciFaxListService( alice, aliceEvents );
            var pdfFile = Path.GetTempFileName();

            Assert.IsNotEmpty( await aliceFaxService.SendFaxAsync( "202", pdfFile ) );

            Assert.IsTrue( SpinWait.SpinUntil( () => { lock ( faxes ) return faxes.Count == 1; }, 5000 ) );
            Assert.AreEqual( "201 Alice", $"{faxes[ 0 ].PhoneNumber} {faxes[ 0 ].Name}" );
            Assert.AreEqual( pdfFile, await Locator.Current.GetService<IUciFaxListService>()!.GetFaxFileAsync( faxes[ 0 ].Id ) );
            var sent = await aliceFaxListService.GetFaxListAsync( DateTime.Today.AddDays( 1 ), DateTime.Today, UciFaxFolder.FaxSent, string.Empty,
                                                                  UciFaxListEntryProperties.FaxReceptionTime, UciOrderDirection.OrderDescending, 0, 50 );
            Assert.AreEqual( new[] { "202 Bob" }, sent.Select( entry => $"{entry.PhoneNumber} {entry.Name}" ).ToArray() );
            File.Delete( pdfFile );
        }

        [ Test ]
        public async Task TestCallListEntryOfACallShowsInCallListAndTakesComment()
        {
            Locator.CurrentMutable.RegisterConstant<IUciCallListService>( new UciCallListService() );
            using var callListService = new CallListService();
            var calls = new List<UciCallListEntry>();
            using var subscription = callListService.Connect().Subscribe( changes => { lock ( calls ) calls.Clone( changes ); } );
            callListService.Load( null, true );
            // The entry that the call switch adds when Bob's call from Alice ends unanswered.
            var entry = new CallListEntry();
            entry.setId( "call-1" );
            entry.setCallerNumber( "201" );
            entry.setCalledNumber( "202" );
            entry.setCallDescription( "Alice" );
            entry.setStartTime( new java.util.Date() );
            entry.setDirection( CallListEntryDirection.INBOUND );
            entry.setResult( CallListEntryResult.MISSED );

            _host.Lists.AddCallListEntry( "12", entry );

            Assert.IsTrue( SpinWait.SpinUntil( () => { lock ( calls ) return calls.Count == 1; }, 5000 ) );
            Assert.AreEqual( "201", calls[ 0 ].PhoneNumber );
            await Locator.Current.GetService<IUciCallListService>()!.EditCommentAsync( "call-1", "call back" );
            Assert.IsTrue( SpinWait.SpinUntil( () => { lock ( calls ) return calls[ 0 ].Comment == "call back"; }, 5000 ) );
            Assert.AreEqual( "Bob", calls[ 0 ].CommentAuthor );
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// What the phone server's UCI side is to its lists: its users, and each user's events reach the
        /// listeners of the user's connection.
        /// </summary>
        private class ListsHost : IUciHost
        {
            private readonly Dictionary<string, LoggedInConnection> _connections = new Dictionary<string, LoggedInConnection>();

            public ListsHost() => Lists = new UciLists( this );

            public UciLists Lists { get; }

            public IReadOnlyList<UserAccount> Users { get; } = new List<UserAccount>
            {
                new UserAccount( "11", "secret", "Alice", "201" ), new UserAccount( "12", "secret", "Bob", "202" )
            };

            public LoggedInConnection Connect( string loginId ) => _connections[ loginId ] = new LoggedInConnection( Lists.RequestsFor( loginId ) );

            public T Events<T>( string loginId ) where T : class => _connections[ loginId ].Listener<T>();

            public void AddCallListEntry( string loginId, CallListEntry entry ) => Lists.AddCallListEntry( loginId, entry );

            public void AddVoicemailListEntry( string loginId, VoicemailListEntry entry ) => Lists.AddVoicemailListEntry( loginId, entry );
        }

        #endregion
    }
}
