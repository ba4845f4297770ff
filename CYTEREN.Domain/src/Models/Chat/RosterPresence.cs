using System;
using java.lang;
using org.jivesoftware.smack.packet;
using CYTEREN.Domain.Models.Events;

namespace CYTEREN.Domain.Models.Chat
{
    /// <summary>
    /// Xmpp Presence as defined by "http://xmpp.org/rfcs/rfc3921.html#rfc.section.2.2"
    /// </summary>
    public class RosterPresence
    {
        internal string JabberId { get; set; }

        internal string Message { get; set; }

        /// <summary>
        /// Represents online/available status of an entity on the roster.
        /// </summary>
        internal XmppPresenceState State { get; set; }

        /// <summary>
        /// Represents priority of an entity on the roster.
        /// </summary>
        internal int Priority { get; set; }

        /// <summary>
        /// Timestamp of when the presence change did occur.
        /// </summary>
        internal DateTime Timestamp { get; private set; }

        /// <summary>
        /// True, if the presence belongs to a client as can be identified by the resource suffix '/cyteren'.
        /// </summary>
        internal bool IsCyterenClient { get; private set; }

        private RosterPresence(string jabberId, XmppPresenceState state, string message, int priority, DateTime timestamp)
        {
            JabberId = jabberId;
            State = state;
            Message = message ?? string.Empty;
            Priority = priority;
            Timestamp = timestamp;
            // Matching is case-insensitive and on substring, so any resource containing
            // '/cyteren' counts. A null jid counts as not this client.
            IsCyterenClient = jabberId?.ToLower().Contains("/cyteren") ?? false;
            // Priority is limited to the signed-byte range. Below -128 becomes 0, and above 127
            // becomes 127.
            if (Priority < sbyte.MinValue)
            {
                Priority = 0;
            }
            if (Priority > sbyte.MaxValue)
            {
                Priority = sbyte.MaxValue;
            }
        }

        public static bool TryConvertPresence(Presence smackPresence, out RosterPresence rosterPresence)
        {
            rosterPresence = null;
            if (smackPresence == null)
            {
                return false;
            }
            var presenceType = smackPresence.getType();
            var presenceMode = smackPresence.getMode();
            //  available(0), unavailable(1), subscribe(2), subscribed(3), unsubscribe(4), unsubscribed(5), error(6), probe(7);
            if (presenceType.ordinal() < 0)
            {
                return false;
            }
            if (presenceType.ordinal() >= 2)
            {
                return false;
            }
            var state = XmppPresenceState.Unavailable;
            // Unavailable keeps the default state. Available is refined by mode, and a null mode
            // means plain Available.
            if (presenceType.ordinal() == 0)
            {
                state = XmppPresenceState.Available;
                if (presenceMode != null)
                {
                    // Mode ordinals 0, 2, 3 and 4 map to special states. Any other ordinal,
                    // including 1, stays Available.
                    switch (presenceMode.ordinal())
                    {
                        case 0:
                            state = XmppPresenceState.FreeForChat;
                            break;
                        case 2:
                            state = XmppPresenceState.Away;
                            break;
                        case 3:
                            state = XmppPresenceState.ExtendedAway;
                            break;
                        case 4:
                            state = XmppPresenceState.DoNotDisturb;
                            break;
                        default:
                            state = XmppPresenceState.Available;
                            break;
                    }
                }
            }
            // Stamped with local receive time, not any time carried in the stanza.
            rosterPresence = new RosterPresence(smackPresence.getFrom(), state, smackPresence.getStatus(), smackPresence.getPriority(), DateTime.Now);
            return true;
        }
    }
}
