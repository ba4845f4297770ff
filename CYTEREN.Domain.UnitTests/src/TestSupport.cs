using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using NUnit.Framework;
using CYTEREN.Domain.Models;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;

namespace CYTEREN.Domain.UnitTests
{
    /// <summary>
    /// Helpers that several tests share.
    /// </summary>
    internal static class TestSupport
    {
        /// <summary>
        /// A loopback port that no one listens on at the moment.
        /// </summary>
        public static int FreePort()
        {
            var listener = new TcpListener( IPAddress.Loopback, 0 );
            listener.Start();
            int port = ( (IPEndPoint) listener.LocalEndpoint ).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// Receives the events of the given types from the EventService, as the program's receivers do.
    /// </summary>
    internal class EventCollector : IEventReceiver
    {
        private readonly BlockingCollection<EventBase> _received = new BlockingCollection<EventBase>();

        public EventCollector( List<EventTypeFilter> eventTypeFilters, List<EventType> eventTypes )
        {
            EventTypeFilters = eventTypeFilters;
            EventTypes = eventTypes;
        }

        public List<EventTypeFilter> EventTypeFilters { get; }
        public List<EventType> EventTypes { get; }

        /// <summary>
        /// The next event of the type; events of other types before it are skipped.
        /// </summary>
        public T Take<T>( int millisecondsTimeout = 5000, string message = null ) where T : EventBase
        {
            while ( _received.TryTake( out var eventBase, millisecondsTimeout ) )
            {
                if ( eventBase is T wanted )
                {
                    return wanted;
                }
            }

            Assert.Fail( $"No {typeof( T ).Name} {message}" );
            return null;
        }

        public Task OnEventReceived( EventBase eventBase )
        {
            _received.Add( eventBase );
            return Task.CompletedTask;
        }

        public void CleanUpData( bool userChanged )
        {
        }
    }

    /// <summary>
    /// Stand-in for a logged-in UCI connection: hands out the test's server as request object and keeps
    /// the services' event listeners, so that a test can send the server's events.
    /// </summary>
    internal class LoggedInConnection : IUciConnectionService
    {
        private readonly object _server;
        private readonly List<object> _listeners = new List<object>();

        public LoggedInConnection( object server ) => _server = server;

        public UciConnectionState ConnectionState => UciConnectionState.ConnectionStateLoggedIn;
        public IObservable<bool> IsUciConnectedChanged { get; } = new BehaviorSubject<bool>( true );
        public Version ServerVersion => null;
        public bool SoftPhoneEnabled => false;
        public bool IsActiveDirectoryLogin => false;

        public TEvents Listener<TEvents>() where TEvents : class
        {
            lock ( _listeners ) return _listeners.OfType<TEvents>().Single();
        }

        public TRequests GetRequests<TRequests>() where TRequests : class => _server as TRequests;

        public bool SubscribeEvents<TEvents>( TEvents listener ) where TEvents : class
        {
            lock ( _listeners ) _listeners.Add( listener );
            return true;
        }

        public void UnsubscribeEvents<TEvents>( TEvents listener ) where TEvents : class
        {
            lock ( _listeners ) _listeners.Remove( listener );
        }

        public void Login( ConnectionSettings connectionSettings ) => throw new NotSupportedException();
        public void Logout( bool notifyUciServer ) => throw new NotSupportedException();
        public Task<bool> WaitForUciConnectionState( UciConnectionState connectionState, TimeSpan timeout ) => Task.FromResult( true );
        public bool IsPermissionGranted( string permission ) => true;
    }
}
