/*
 * Checks RosterPresence.TryConvertPresence, which turns a Smack XMPP presence packet into a
 * RosterPresence holding a priority, a state, a status message, the sender jid and a flag for
 * whether the sender is a Cyteren client. The test creates two packets, one available and one
 * unavailable, once and then mutates them step by step, so each block depends on the setters
 * called before it. For example, later blocks still see priority 42 and status "test" without
 * setting them again. Null input and the subscription and error types are rejected with false and
 * a null output.
 */
using System;
using NUnit.Framework;
using org.jivesoftware.smack.packet;
using CYTEREN.Domain.Models.Chat;
using CYTEREN.Domain.Models.Contacts;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Utils;

namespace CYTEREN.Domain.UnitTests
{
    [ TestFixture ]
    public class ChatTests
    {
        #region Methods

        [ Test ]
        public void TestPresenceConverter()
        {
            // Both packets start without a mode, priority, status or sender, so the first
            // successful conversions show the defaults the converter produces.
            Presence presence = new Presence( Presence.Type.available );
            Presence absence = new Presence( Presence.Type.unavailable );

            // unhandled types            

            Presence subscribe = new Presence( Presence.Type.subscribe );
            Presence subscribed = new Presence( Presence.Type.subscribed );
            Presence unsubscribe = new Presence( Presence.Type.unsubscribe );
            Presence unsubscribed = new Presence( Presence.Type.unsubscribed );
            Presence error = new Presence( Presence.Type.error );

            // One output variable is reused throughout, so each null check tests the value written
            // by the call just before it.
            RosterPresence output;
            
            Assert.IsFalse( RosterPresence.TryConvertPresence( null, out output ) );
            Assert.IsNull( output );
            Assert.IsFalse( RosterPresence.TryConvertPresence( subscribe, out output ) );
            Assert.IsNull( output );
            Assert.IsFalse( RosterPresence.TryConvertPresence( subscribed, out output ) );
            Assert.IsNull( output );
            Assert.IsFalse( RosterPresence.TryConvertPresence( unsubscribe, out output ) );
            Assert.IsNull( output );
            Assert.IsFalse( RosterPresence.TryConvertPresence( unsubscribed, out output ) );
            Assert.IsNull( output );
            Assert.IsFalse( RosterPresence.TryConvertPresence( error, out output ) );
            Assert.IsNull( output );

            // type available, no message, no jid, mode 'available'

            Assert.IsTrue( RosterPresence.TryConvertPresence( presence, out output ) );
            Assert.IsNotNull( output );
            // With no priority set the result is 0, and with no mode set an available packet maps
            // to the available state.
            Assert.AreEqual( 0, output.Priority );
            Assert.AreEqual( XmppPresenceState.available, output.State );
            Assert.IsTrue( String.IsNullOrEmpty( output.Message ) );
            Assert.IsTrue( String.IsNullOrEmpty( output.JabberId ) );
            Assert.IsFalse( output.IsCyterenClient );

            // type unavailable, no message, no jid

            Assert.IsTrue( RosterPresence.TryConvertPresence( absence, out output ) );
            Assert.IsNotNull( output );
            Assert.AreEqual( 0, output.Priority );
            // An unavailable packet maps to Offline, and its empty fields carry over as empty in
            // the result.
            Assert.AreEqual( XmppPresenceState.Offline, output.State );
            Assert.IsTrue( String.IsNullOrEmpty( output.Message ) );
            Assert.IsTrue( String.IsNullOrEmpty( output.JabberId ) );
            Assert.IsFalse( output.IsCyterenClient );

            // available, priority, message, jid, mode 'available', anonymous jid
                       
            presence.setPriority( 42 );
            presence.setStatus( "test" );
            presence.setMode( Presence.Mode.available );
            presence.setFrom( "42@pbx.com" );
            
            Assert.IsTrue( RosterPresence.TryConvertPresence( presence, out output ) );
            Assert.IsNotNull( output );
            Assert.AreEqual( 42, output.Priority );
            Assert.AreEqual( XmppPresenceState.available, output.State );
            Assert.AreEqual( "test", output.Message );
            // The jid is passed through exactly as set, with nothing appended or stripped.
            Assert.AreEqual( "42@pbx.com", output.JabberId );
            Assert.IsFalse( output.IsCyterenClient );

            // available, priority, message, jid, mode 'away', anonymous jid

            presence.setMode( Presence.Mode.away );
            // A resource that names another client keeps IsCyterenClient false, and the full jid
            // with its resource is kept.
            presence.setFrom( "42@pbx.com/gaim" );
            
            Assert.IsTrue( RosterPresence.TryConvertPresence( presence, out output ) );
            Assert.IsNotNull( output );
            Assert.AreEqual( 42, output.Priority );
            Assert.AreEqual( XmppPresenceState.away, output.State );
            Assert.AreEqual( "test", output.Message );
            Assert.AreEqual( "42@pbx.com/gaim", output.JabberId );
            Assert.IsFalse( output.IsCyterenClient );

            // available, priority, message, jid, mode 'chat', UCC client jid

            presence.setMode( Presence.Mode.chat );
            // The client is recognized from the resource text regardless of letter case, as
            // "CYTEREN" and "Cyteren" both match.
            presence.setFrom( "42@pbx.com/CYTEREN UCC something" );
            
            // Priority and message are not asserted again here, but they still hold 42 and "test"
            // from the earlier setters.
            Assert.IsTrue( RosterPresence.TryConvertPresence( presence, out output ) );
            Assert.IsNotNull( output );
            Assert.AreEqual( XmppPresenceState.chat, output.State );
            Assert.IsTrue( output.IsCyterenClient );

            // available, priority, message, jid, mode 'dnd', UCC client jid

            presence.setMode( Presence.Mode.dnd );
            // A resource where the client name runs straight into the next word, with no space, is
            // also accepted as a Cyteren client.
            presence.setFrom( "42@pbx.com/CyterenWindows something" );
            
            Assert.IsTrue( RosterPresence.TryConvertPresence( presence, out output ) );
            Assert.IsNotNull( output );
            Assert.AreEqual( XmppPresenceState.dnd, output.State );
            Assert.IsTrue( output.IsCyterenClient );

            // available, priority, message, jid, mode 'xa', UCC client jid

            presence.setMode( Presence.Mode.xa );
            // Mode xa stays set for the two mobile senders that follow, which change only the
            // sender.
            presence.setFrom( "42@pbx.com/Cyteren UCC Client Mac something" );
            
            Assert.IsTrue( RosterPresence.TryConvertPresence( presence, out output ) );
            Assert.IsNotNull( output );
            Assert.AreEqual( XmppPresenceState.xa, output.State );
            Assert.IsTrue( output.IsCyterenClient );

            // UCC clients on mobile with xa                      
            presence.setFrom( "42@pbx.com/Cyteren iOS Client something" );
            
            Assert.IsTrue( RosterPresence.TryConvertPresence( presence, out output ) );
            Assert.IsNotNull( output );
            Assert.IsTrue( output.IsCyterenClient );

            presence.setFrom( "42@pbx.com/CyterenAndroid Client" );
            
            Assert.IsTrue( RosterPresence.TryConvertPresence( presence, out output ) );
            Assert.IsNotNull( output );
            Assert.IsTrue( output.IsCyterenClient );
            
            // unavailable, priority, message, jid, UCC client jid

            absence.setPriority( 42 );
            absence.setStatus( "test" );            
            absence.setFrom( "42@pbx.com/CYTEREN UCC something" );
            
            Assert.IsTrue( RosterPresence.TryConvertPresence( absence, out output ) );
            Assert.IsNotNull( output );
            Assert.AreEqual( 42, output.Priority );
            Assert.AreEqual( XmppPresenceState.Offline, output.State );
            Assert.AreEqual( "test", output.Message );
            Assert.AreEqual( "42@pbx.com/CYTEREN UCC something", output.JabberId );
            Assert.IsTrue( output.IsCyterenClient );
            
            // unavailable, mode 'dnd', UCC client jid

            absence.setMode( Presence.Mode.dnd );
            Assert.IsTrue( RosterPresence.TryConvertPresence( absence, out output ) );
            Assert.IsNotNull( output );
            Assert.AreEqual( XmppPresenceState.Offline, output.State );            
        }

        #endregion
    }
}
