/*
 * Tests the fax queue, the fax list folders, function keys and modules against StandInServer,
 * which implements the UCI request interfaces in memory. SetUp builds a new server and a
 * LoggedInConnection over it, and registers that connection and a fresh EventService in the
 * Locator; each test then registers and creates its UCI service. Server events are played in by
 * calling methods on the listener that the connection kept for a service. Requests made by the
 * services land in the server's recorded lists, which the tests compare.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using DynamicData;
using NUnit.Framework;
using Splat;
using CYTEREN.Domain.Models;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.FunctionKeys;
using CYTEREN.Domain.Models.Uci.Module;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Models.Various;
using CYTEREN.Domain.Services.Events;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various;
using CYTEREN.Domain.Utils;

namespace CYTEREN.Domain.UnitTests
{
    /// <summary>
    /// Jobs of the fax, function key and module services against a stand-in server: the services
    /// are created and registered as Bootstrapper does, the logged-in connection hands them the
    /// server's request object and keeps their event subscriptions.
    /// </summary>
    [ TestFixture ]
    public class FaxAndKeyServiceTests
    {
        #region Fields

        private StandInServer _server;
        private LoggedInConnection _connection;

        #endregion

        #region Methods

        [ SetUp ]
        public void SetUp()
        {
            _server = new StandInServer();
            // The connection wraps this test's own server, so recorded faxes and keys never carry
            // over between tests.
            _connection = new LoggedInConnection( _server );
            Locator.CurrentMutable.RegisterConstant<IEventService>( new EventService( new List<EventType> { EventType.LocalEvent, EventType.Error } ) );
            Locator.CurrentMutable.RegisterConstant<IUciConnectionService>( _connection );
        }

        [ Test ]
        public async Task TestQueuedFaxIsSentAndHandedOutAgainAfterBusyUntilSent()
        {
            Locator.CurrentMutable.RegisterConstant<IUciFaxService>( new UciFaxService() );
            var uciFaxService = Locator.Current.GetService<IUciFaxService>();
            var faxQueueService = new FaxQueueService();
            // Collects every value the queue hands out, null included, so the test can take them
            // in order with a timeout.
            var handedOut = new BlockingCollection<QueuedFax>();
            using var subscription = faxQueueService.NextQueuedFaxToSendChanged.Subscribe( handedOut.Add );
            // A real temporary file, so the test can check below that the queue deletes it once
            // the fax is sent.
            var pdfFile = Path.GetTempFileName();

            faxQueueService.Enqueue( "0301234567", new[] { pdfFile }, true );

            // The first attempt reaches the server and is busy; the fax is handed out once more.
            Assert.IsTrue( handedOut.TryTake( out var queuedFax, 5000 ) && queuedFax == null );
            Assert.IsTrue( handedOut.TryTake( out queuedFax, 5000 ) );
            // The test sends the fax itself and stores the id; StandInServer numbers faxes by
            // count, so the first send returns fax-1.
            queuedFax!.UciFaxId = await uciFaxService!.SendFaxAsync( queuedFax.FaxNumber, queuedFax.FilePath );
            Assert.AreEqual( "fax-1", queuedFax.UciFaxId );
            // Each send is recorded as the number, a space, then the file path.
            CollectionAssert.AreEqual( new[] { "0301234567 " + pdfFile }, _server.SentFaxes );
            // BUSY for the stored id makes the queue hand out the same object again, with
            // RetryCount raised from 0 to 1.
            _connection.Listener<UciFaxEvents>().receiveFaxState( NewFax( "fax-1", FaxState.BUSY ) );
            Assert.IsTrue( handedOut.TryTake( out var retriedFax, 5000 ) );
            Assert.AreSame( queuedFax, retriedFax );
            Assert.AreEqual( 1, retriedFax!.RetryCount );

            // Once sent, the fax leaves the queue with its document and nothing is handed out.
            retriedFax.UciFaxId = await uciFaxService.SendFaxAsync( retriedFax.FaxNumber, retriedFax.FilePath );
            // The second send got fax-2, and SENT for that id ends the fax: the next value handed
            // out is null and the PDF is gone.
            _connection.Listener<UciFaxEvents>().receiveFaxState( NewFax( "fax-2", FaxState.SENT ) );
            Assert.IsTrue( handedOut.TryTake( out var next, 5000 ) );
            Assert.IsNull( next );
            Assert.IsFalse( File.Exists( pdfFile ) );
            // Two sends in total, one per attempt.
            Assert.AreEqual( 2, _server.SentFaxes.Count );
            faxQueueService.Dispose();
            ( (IDisposable) uciFaxService ).Dispose();
        }

        [ Test ]
        public void TestEachFolderOfTheFaxListConvertsToAServerFolder()
        {
            // Distinct drops enum values that are equal, and each remaining folder goes through a
            // FaxListFilter to ConvertFaxFolder.
            var serverFolders = Enum.GetValues<FaxFolder>().Distinct().Select( folder => new FaxListFilter( folder, null, null, false ).Folder.ConvertFaxFolder() );

            // The expected list fixes both order and count: five folders in enum order, three of
            // which map to the server's SENT folder.
            CollectionAssert.AreEqual( new[] { FaxListEntryFolder.NEW, FaxListEntryFolder.SENT, FaxListEntryFolder.SENT, FaxListEntryFolder.PRIVATE, FaxListEntryFolder.SENT }, serverFolders.ToList() );
        }

        [ Test ]
        public async Task TestPressedKeyReachesServerAndKeyStateUpdatesKey()
        {
            // The keys are on the server before the service is created, so they are there when the
            // service asks for them.
            _server.FunctionKeys.add( NewFunctionKey( "key-1", FunctionKeyState.INACTIVE ) );
            _server.FunctionKeys.add( NewFunctionKey( "key-2", FunctionKeyState.INACTIVE ) );
            Locator.CurrentMutable.RegisterConstant<IUciFunctionKeyService>( new UciFunctionKeyService() );
            var functionKeyService = Locator.Current.GetService<IUciFunctionKeyService>();
            var keys = new List<UciFunctionKey>();
            using var subscription = functionKeyService!.Connect().Subscribe( changes => { lock ( keys ) keys.Clone( changes ); } );
            // Waits for the initial load of both keys.
            Assert.IsTrue( SpinWait.SpinUntil( () => { lock ( keys ) return keys.Count == 2; }, 5000 ) );

            await functionKeyService.PressKeyAsync( "key-2", "123" );
            // pressKey records the key and its data joined by spaces.
            CollectionAssert.AreEqual( new[] { "key-2 123" }, _server.PressedKeys );

            _connection.Listener<UciFunctionKeyEvents>().receiveFunctionKeyState( NewFunctionKey( "key-2", FunctionKeyState.ACTIVE ) );
            // keys[1] is key-2 because the list keeps the server's order; only that key turns
            // active, and key-1 stays inactive.
            Assert.IsTrue( SpinWait.SpinUntil( () => { lock ( keys ) return keys[ 1 ].State == UciFunctionKeyState.Active; }, 5000 ) );
            Assert.AreEqual( UciFunctionKeyState.Inactive, keys[ 0 ].State );
            ( (IDisposable) functionKeyService ).Dispose();
        }

        [ Test ]
        public void TestModuleStateChangeReplacesModuleInList()
        {
            // module-1 starts inactive and module-2 active.
            _server.Modules.add( new ModuleInstance( "module-1", "Night", java.lang.Boolean.FALSE ) );
            _server.Modules.add( new ModuleInstance( "module-2", "Day", java.lang.Boolean.TRUE ) );
            Locator.CurrentMutable.RegisterConstant<IUciModuleService>( new UciModuleService() );
            var moduleService = Locator.Current.GetService<IUciModuleService>();
            var modules = new List<UciModule>();
            using var subscription = moduleService!.Connect().Subscribe( changes => { lock ( modules ) modules.Clone( changes ); } );
            Assert.IsTrue( SpinWait.SpinUntil( () => { lock ( modules ) return modules.Count == 2; }, 5000 ) );

            // The state event carries a new ModuleInstance for module-1, not the object in the
            // server list.
            _connection.Listener<UciModuleInstanceEvents>().moduleInstanceStateChanged( new ModuleInstance( "module-1", "Night", java.lang.Boolean.TRUE ) );

            Assert.IsTrue( SpinWait.SpinUntil( () => { lock ( modules ) return modules[ 0 ].IsActive; }, 5000 ) );
            lock ( modules )
            {
                // After the change the list still holds two modules in the same order, so the
                // event replaced module-1 in place rather than adding an entry.
                CollectionAssert.AreEqual( new[] { "module-1 True", "module-2 True" }, modules.Select( module => $"{module.Id} {module.IsActive}" ).ToList() );
            }

            ( (IDisposable) moduleService ).Dispose();
        }

        private static Fax NewFax( string id, FaxState state )
        {
            // Every fax gets the same called number and the current time; only id and state vary.
            var fax = new Fax();
            fax.setId( id );
            fax.setState( state );
            fax.setCalledNumber( "0301234567" );
            fax.setTimestamp( new java.util.Date() );
            return fax;
        }

        private static FunctionKey NewFunctionKey( string id, FunctionKeyState state )
        {
            // The key's name is set to its id.
            var functionKey = new FunctionKey();
            functionKey.setId( id );
            functionKey.setName( id );
            functionKey.setState( state );
            return functionKey;
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Stand-in for the phone server: records sent faxes and pressed keys, serves the lists it is given.
        /// </summary>
        private class StandInServer : UciFaxRequests, UciFunctionKeyRequests, UciModuleInstanceRequests
        {
            /// <summary>
            /// Public, and read directly by the tests after the services have called in.
            /// </summary>
            public readonly List<string> SentFaxes = new List<string>();
            public readonly List<string> PressedKeys = new List<string>();
            /// <summary>
            /// Java lists, because the request interfaces return java.util.List.
            /// </summary>
            public readonly java.util.ArrayList FunctionKeys = new java.util.ArrayList();
            public readonly java.util.ArrayList Modules = new java.util.ArrayList();

            public string sendFax( string number, string sender, java.io.File coverFile, java.io.File faxFile )
            {
                // The count is read inside the lock, so each send gets its own number: fax-1, then
                // fax-2.
                lock ( SentFaxes )
                {
                    SentFaxes.Add( $"{number} {faxFile.getPath()}" );
                    return $"fax-{SentFaxes.Count}";
                }
            }

            /// <summary>
            /// Every fax state query answers PROCEEDING.
            /// </summary>
            public Fax getFaxState( string id ) => NewFax( id, FaxState.PROCEEDING );

            /// <summary>
            /// The key comes first, then each data item, e.g. key-2 with data 123 gives "key-2
            /// 123".
            /// </summary>
            public void pressKey( string key, params object[] dataSeq ) => PressedKeys.Add( string.Join( " ", new object[] { key }.Concat( dataSeq ) ) );

            public java.util.List getFunctionKeys() => FunctionKeys;

            public java.util.List getModuleInstances() => Modules;

            /// <summary>
            /// Subscribing returns the same module list, whatever ids are asked for.
            /// </summary>
            public java.util.List subscribeForModuleInstanceState( java.util.List uuid ) => Modules;

            /// <summary>
            /// This and every request after it throw NotSupportedException, so a test whose service
            /// calls one of them fails.
            /// </summary>
            public java.util.List getFaxIds() => throw new NotSupportedException();
            public void sendFaxAsync( string number, string sender, java.io.File coverFile, java.io.File faxFile ) => throw new NotSupportedException();
            public FunctionKeySearchResult getAllFunctionKeys() => throw new NotSupportedException();
            public FunctionKeySearchResult searchFunctionKeys( string query, string searchId ) => throw new NotSupportedException();
            public FunctionKeySearchResult searchFunctionKeysByJabberId( string jabberId, string searchId ) => throw new NotSupportedException();
            public FunctionKeySearchResult searchFunctionKeysByEmail( string email, string searchId ) => throw new NotSupportedException();
            public FunctionKeySearchResult searchFunctionKeysByAccountId( java.lang.Integer aid, string searchId ) => throw new NotSupportedException();
            public void terminateSearchRequest( string searchId ) => throw new NotSupportedException();
            public java.util.List getRedirectSettingsForKey( string key ) => throw new NotSupportedException();
            public ContactInfo getContactInfoForKey( string key ) => throw new NotSupportedException();
            public java.util.List getCallInfoForKey( string key ) => throw new NotSupportedException();
            public Image getImageForKey( string key ) => throw new NotSupportedException();
            public void setModuleInstanceState( java.util.List uuid, java.lang.Boolean state ) => throw new NotSupportedException();
            public java.util.List getSubscribedModuleInstanceUuids() => throw new NotSupportedException();
            public void unsubscribeFromModuleInstanceState( java.util.List uuid ) => throw new NotSupportedException();
            public void unsubscribeFromAllModuleInstanceState() => throw new NotSupportedException();
        }

        #endregion
    }
}
