using System;
using System.Collections.Generic;
using System.Threading;
using NUnit.Framework;
using PhoneServer;
using CYTEREN.Domain.Models;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Services.Events;
using CYTEREN.Domain.Services.Uci;
using CYTEREN.Utils;

namespace CYTEREN.Domain.UnitTests
{
    /// <summary>
    /// Jobs of the domain against the phone-server stand-in on loopback, joined as the program joins
    /// it: the UCI connection service logs in over XMPP, the UCI services follow its connection.
    /// </summary>
    [ TestFixture ]
    public class PhoneServerTests
    {
        #region Methods

        [ Test ]
        public void TestOwnDoNotDisturbReachesWatchingUser()
        {
            using var host = new PhoneServerHost( "127.0.0.1", TestSupport.FreePort(), TestSupport.FreePort(), UserAccount.Load( PhoneServerHost.DefaultUsersFile ) );
            host.Start();
            using var alice = new Client( host, "11" );
            using var bob = new Client( host, "12" );

            var watched = bob.UserStates.GetUciUserStateAsync( 11, true ).Result;
            Assert.AreEqual( 11, watched!.AccountId );
            Assert.IsFalse( watched.DoNotDisturb );

            alice.UserStates.SetTelephonyDndAsync( true ).Wait( 5000 );

            // The server's user state event reaches the other user's cached state of Alice.
            Assert.IsTrue( SpinWait.SpinUntil( () => watched.DoNotDisturb, 5000 ) );
            Assert.IsTrue( alice.UserStates.GetOwnUserStateAsync().Result.DoNotDisturb );
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// One program's domain: its events, the UCI connection logged in as the user and the user
        /// state service.
        /// </summary>
        private sealed class Client : IDisposable
        {
            public readonly UciConnectionService Connection;
            public readonly UciUserStateService UserStates;

            public Client( PhoneServerHost host, string loginId )
            {
                var eventService = new EventService( new List<EventType> { EventType.LocalEvent, EventType.Error } );
                Connection = new UciConnectionService( eventService );
                UserStates = new UciUserStateService( Connection, eventService );
                Connection.Login( new ConnectionSettings
                {
                    NetworkHost = "127.0.0.1", UciPort = host.UciPort, LoginId = loginId, Password = PasswordEncryption.StringToSecureString( "secret" )
                } );
                Assert.IsTrue( Connection.WaitForUciConnectionState( UciConnectionState.ConnectionStateLoggedIn, TimeSpan.FromSeconds( 10 ) ).Result );
                Assert.IsTrue( SpinWait.SpinUntil( () => UserStates.GetOwnUserStateAsync().Result.AccountId == int.Parse( loginId ), 5000 ) );
            }

            public void Dispose()
            {
                Connection.Logout( true );
                Connection.WaitForUciConnectionState( UciConnectionState.ConnectionStateLoggedOut, TimeSpan.FromSeconds( 5 ) ).Wait();
                UserStates.Dispose();
            }
        }

        #endregion
    }
}
