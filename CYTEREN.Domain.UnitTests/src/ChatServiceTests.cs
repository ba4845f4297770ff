/*
 * Tests the chat service end to end against an in-process XmppServer on the loopback address. Each
 * test starts a server on a free port with its accounts, and LoggedInAsync gives each user a
 * separate EventService and ChatService, logging it in by enqueuing an XmppConfigurationEvent. One
 * test sends a message from one user and awaits it on the other user's peer-to-peer session. The
 * other connects under a host name the certificate does not name and expects the login wait to
 * time out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DynamicData;
using NUnit.Framework;
using PhoneServer;
using PhoneServer.Xmpp;
using CYTEREN.Domain.Models;
using CYTEREN.Domain.Models.Chat;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Services.Chat;
using CYTEREN.Domain.Services.Events;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Utils;

namespace CYTEREN.Domain.UnitTests
{
    /// <summary>
    /// The chat service as Bootstrapper joins it (its own event service hands it the XMPP configuration that the UCI
    /// login gives), two users against the phone server stand-in's XMPP service on loopback.
    /// </summary>
    [ TestFixture ]
    public class ChatServiceTests
    {
        #region Methods

        [ Test ]
        public async Task TestChatMessageOfOneUserReachesTheOtherUsersChatService()
        {
            int port = TestSupport.FreePort();
            // The server writes its log here, and the test checks it at the end.
            var log = new StringWriter();
            var users = new List<UserAccount> { new UserAccount( "11", "secret", "Alice", "201" ), new UserAccount( "12", "secret", "Bob", "202" ) };
            using var server = new XmppServer( IPAddress.Loopback, port, users, "cyteren.xmpp.uci", "uci-secret", log );
            server.Start();
            using var alice = await LoggedInAsync( "11", port );
            using var bob = await LoggedInAsync( "12", port );

            // The Guid makes the text unique, so the filter below matches only this message.
            string text = "Hello Bob " + Guid.NewGuid();
            var received = new TaskCompletionSource<ChatMessage>();
            // Subscribed before sending, so the session that arrives for Bob is caught as it is
            // added; TrySetResult keeps a repeated match from throwing.
            using var subscription = bob.ConnectPeer2PeerChatSessions().OnItemAdded( session =>
                session.LastChatMessageChanged.Where( m => m.MessageText == text ).Subscribe( m => received.TrySetResult( m ) ) ).Subscribe();
            // The peer is addressed by login id at the host both users connected to.
            var toBob = await alice.OpenPeer2PeerChatSessionAsync( "12@127.0.0.1" );
            // The test expects 0 from the send.
            Assert.AreEqual( 0, await toBob.SendChatMessageAsync( text, null ) );

            // Fails with a TimeoutException after 10 s if Bob never sees the message.
            ChatMessage message = await received.Task.WaitAsync( TimeSpan.FromSeconds( 10 ) );
            Assert.IsFalse( message.Outbound );
            Assert.AreEqual( "Alice", message.DisplayName );
            Assert.AreEqual( "11@127.0.0.1", message.PeerJabberId );
            // The server's log must show Bob's full address, with a resource after the slash.
            StringAssert.Contains( "XMPP: 12@127.0.0.1/", log.ToString() );
        }

        [ Test ]
        public void TestChatLoginRefusesACertificateNotIssuedForTheHost()
        {
            int port = TestSupport.FreePort();
            var users = new List<UserAccount> { new UserAccount( "11", "secret", "Alice", "201" ) };
            using var server = new XmppServer( IPAddress.Loopback, port, users, "cyteren.xmpp.uci", "uci-secret", new StringWriter() );
            server.Start();

            // The stand-in's certificate names 127.0.0.1 alone; "localhost" reaches the same server under another name.
            Assert.ThrowsAsync<TimeoutException>( () => LoggedInAsync( "11", port, "localhost" ) );
        }

        /// <summary>
        /// A chat service of its own (as in a program of its own) that the XMPP configuration event logs in.
        /// </summary>
        private static async Task<ChatService> LoggedInAsync( string loginId, int port, string host = "127.0.0.1" )
        {
            var eventService = new EventService( new List<EventType>() );
            var chatService = new ChatService( eventService, agentName: loginId );
            ( (IEventService) eventService ).Enqueue( new XmppConfigurationEvent( new ConnectionSettings
                { NetworkHost = host, UciPort = port, LoginId = loginId, Password = PasswordEncryption.StringToSecureString( "secret" ) } ) );
            // Timeout turns a login that never happens into a TimeoutException after 10 s, which
            // is what the certificate test expects.
            Assert.IsTrue( await chatService.IsLoggedInChanged.FirstAsync( loggedIn => loggedIn ).Timeout( TimeSpan.FromSeconds( 10 ) ) );
            return chatService;
        }

        #endregion
    }
}
