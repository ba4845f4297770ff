/*
 * Tracks every current presence of one roster contact, keyed by the full JID of each resource, and
 * reduces them to one combined presence. AddOrUpdatePresence stores or drops a presence and then
 * recomputes the combined values, so the Highest properties change only through that path.
 * Presences flagged IsCyterenClient win over all others whatever their priority.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using org.jivesoftware.smack;
using CYTEREN.Domain.Models.Events;

namespace CYTEREN.Domain.Models.Chat
{
    public class RosterEntryWithPresence
    {
        internal string JabberId { get; set; }

        internal RosterEntry RosterEntry { get; private set; }

        internal string DisplayName { get; set; }

        internal XmppPresenceState HighestPresenceState { get; private set; }

        internal string HighestPresenceMessage { get; private set; }

        internal DateTime HighestPresenceTimeStamp { get; private set; }

        internal RosterPresence HighestPresence { get; private set; }

        /// <summary>
        /// Keyed by the presence's JabberId, so a second presence from the same resource replaces
        /// the first.
        /// </summary>
        private readonly ConcurrentDictionary<string, RosterPresence> _presences = new();

        /// <summary>
        /// Starts as Unavailable with no presence and a minimum timestamp until the first presence
        /// arrives.
        /// </summary>
        internal RosterEntryWithPresence(RosterEntry rosterEntry)
        {
            RosterEntry = rosterEntry;
            JabberId = rosterEntry.getUser();
            DisplayName = rosterEntry.getName(); // The nickname to display for this roster entry
            HighestPresenceState = XmppPresenceState.Unavailable;
            HighestPresenceMessage = string.Empty;
            HighestPresenceTimeStamp = DateTime.MinValue;
            HighestPresence = null;
        }

        #region Update Presences

        /// <summary>
        /// An unavailable presence for a resource that was never stored changes nothing and skips
        /// the recomputation. Any other state adds or replaces the entry before recomputing.
        /// </summary>
        internal void AddOrUpdatePresence(RosterPresence presence)
        {
            if (presence.State == XmppPresenceState.Unavailable)
            {
                if (!_presences.ContainsKey(presence.JabberId))
                {
                    return;
                }
                // remove the presence as it is Unavailable
                _presences.TryRemove(presence.JabberId, out _);
            }
            else
            {
                // add or update the Presence
                _presences[presence.JabberId] = presence;
            }
            // update the Highest Presence
            UpdateCombinedPresence();
        }

        /// <summary>
        /// Returns a new list on each call, though the presence objects in it are the stored ones.
        /// </summary>
        internal List<RosterPresence> GetRosterPresences()
        {
            return _presences.Values.ToList();
        }

        /// <summary>
        /// Keeps one winner per group, flagged and standard: higher priority wins, and on equal
        /// priority the larger State value wins. For example, standard priorities 0, 3 and -1 give
        /// the priority 3 presence. On a full tie the first one seen stays, and the dictionary's
        /// enumeration order is not defined.
        /// </summary>
        private void UpdateCombinedPresence()
        {
            // determine the highest presence
            RosterPresence highestCyterenPresence = null;
            RosterPresence highestStandardPresence = null;
            foreach (var presence in _presences.Values)
            {
                // Negative priority excludes a presence from the combined result although it stays
                // stored, so a contact with only negative-priority resources shows as unavailable.
                if (presence.Priority < 0)
                {
                    continue;
                }
                if (presence.IsCyterenClient)
                {
                    if (highestCyterenPresence == null)
                    {
                        highestCyterenPresence = presence;
                    }
                    else if (presence.Priority > highestCyterenPresence.Priority)
                    {
                        highestCyterenPresence = presence;
                    }
                    else if (presence.Priority >= highestCyterenPresence.Priority)
                    {
                        if (presence.State > highestCyterenPresence.State)
                        {
                            highestCyterenPresence = presence;
                        }
                    }
                }
                else
                {
                    if (highestStandardPresence == null)
                    {
                        highestStandardPresence = presence;
                    }
                    else if (presence.Priority > highestStandardPresence.Priority)
                    {
                        highestStandardPresence = presence;
                    }
                    else if (presence.Priority >= highestStandardPresence.Priority)
                    {
                        if (presence.State > highestStandardPresence.State)
                        {
                            highestStandardPresence = presence;
                        }
                    }
                }
            }
            // prefer the cyteren client over the non cyteren client
            if (highestCyterenPresence != null)
            {
                // A flagged presence with priority 0 still beats a standard one with priority 127.
                HighestPresence = highestCyterenPresence;
                HighestPresenceState = highestCyterenPresence.State;
                HighestPresenceMessage = highestCyterenPresence.Message ?? string.Empty;
                HighestPresenceTimeStamp = highestCyterenPresence.Timestamp;
            }
            else if (highestStandardPresence != null)
            {
                HighestPresence = highestStandardPresence;
                HighestPresenceState = highestStandardPresence.State;
                HighestPresenceMessage = highestStandardPresence.Message ?? string.Empty;
                HighestPresenceTimeStamp = highestStandardPresence.Timestamp;
            }
            else
            {
                // With nothing eligible, the timestamp becomes the current local time, not
                // DateTime.MinValue as in the constructor, so it reflects this recomputation.
                HighestPresence = null;
                HighestPresenceState = XmppPresenceState.Unavailable;
                HighestPresenceMessage = string.Empty;
                HighestPresenceTimeStamp = DateTime.Now;
            }
        }

        #endregion Update Presences
    }
}
