/*
 * Keeps a local cache of the XMPP roster: contacts keyed by Jabber id, each with its presences,
 * plus the roster group names. Initialize registers as a roster listener and reloads everything
 * from the connection on a worker thread. The listener callbacks then add, rename or remove
 * entries and apply presence changes as the server reports them. Every read and write locks the
 * dictionary object, and nested helpers take the same lock again on the same thread, which C#
 * locks allow. UnInitialize detaches the listener and drops the connection but keeps the cached
 * data.
 */
using java.util;
using NLog;
using org.jivesoftware.smack;
using org.jivesoftware.smack.packet;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Models.Chat;
using CYTEREN.Utils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

using RosterEntry = org.jivesoftware.smack.RosterEntry;

namespace CYTEREN.Domain.Services.Chat;

public class RosterController : RosterListener
{
    private readonly Logger _logger;
    private XMPPConnection _xmppConnection;
    /// <summary>
    /// Doubles as the lock object that guards this dictionary, both group collections and the
    /// entries' presences.
    /// </summary>
    private readonly ConcurrentDictionary<string, RosterEntryWithPresence> _jabberIdToRosterEntry = new ConcurrentDictionary<string, RosterEntryWithPresence>();
    /// <summary>
    /// The list keeps group order for GetRosterGroupNames, and the hash set gives fast lookups for
    /// IsKnownRosterGroupName; both are filled and cleared together.
    /// </summary>
    private readonly List<string> _rosterGroups = new List<string>();
    private readonly HashSet<string> _rosterGroupsHashSet = new HashSet<string>();
        
    internal RosterController(string agentName)
    {
        _logger = NLogConfigurator.GetLogger4CurrentClass(agentName);
        _xmppConnection = null;
    }

    public void Dispose()
    {
        UnInitialize();
    }

    /// <summary>
    /// Detaches from any previous connection first, so only one roster holds this listener; a null
    /// connection leaves the controller detached with its old cache.
    /// </summary>
    internal async Task Initialize(XMPPConnection xmppConnection)
    {
        UnInitialize();

        _xmppConnection = xmppConnection;
        if (_xmppConnection == null)
        {
            return;
        }

        try
        {
            _xmppConnection.getRoster().addRosterListener(this);
            await CacheRosterEntries();
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
        }
    }

    /// <summary>
    /// Cached entries and groups are kept, so lookups still answer from the old data until the next
    /// Initialize reloads it.
    /// </summary>
    internal void UnInitialize()
    {
        if (_xmppConnection == null)
        {
            return;
        }

        try
        {
            _xmppConnection.getRoster().removeRosterListener(this);
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
        }

        _xmppConnection = null;
    }

    #region XMPP: RosterListener
    public void entriesAdded(java.util.Collection c)
    {
        AddRosterEntries(c);
    }

    /// <summary>
    /// Items may be plain Jabber id strings, which are resolved through the live roster, or
    /// RosterEntry objects. Ids with no entry are skipped, and a failing item does not stop the
    /// rest.
    /// </summary>
    public void entriesUpdated(java.util.Collection rosterEntries)
    {
        lock (_jabberIdToRosterEntry)
        {
            Iterator it = rosterEntries.iterator();
            while (it.hasNext())
            {
                try
                {
                    var item = it.next();
                    var next = item is string s ? _xmppConnection.getRoster().getEntry(s) : (RosterEntry)item;
                    if (next == null)
                    {
                        continue;
                    }

                    // Only cached entries are updated; an id not yet cached is ignored rather than
                    // added.
                    UpdateRosterEntry(next);
                }
                catch
                {
                    ;
                }
            }
        }
    }

    public void entriesDeleted(java.util.Collection rosterEntries)
    {
        lock (_jabberIdToRosterEntry)
        {
            Iterator it = rosterEntries.iterator();
            while (it.hasNext()) {
                try
                {
                    var item = it.next();
                    // A string item is used as the key and removed directly, without a roster
                    // lookup.
                    if (item is string s)
                    {
                        _jabberIdToRosterEntry.TryRemove(s, out _);
                        continue;
                    }

                    var next = (RosterEntry)item;
                    if (next == null)
                    {
                        continue;
                    }

                    RemoveRosterEntry(next);
                }
                catch
                {
                    ;
                }
            }
        }
    }

    public void presenceChanged(Presence presence)
    {
        // The id is normalised so presences from every resource of one contact land on the same
        // cached entry; presences for ids not in the cache are ignored.
        string from = presence.getFrom().RemoveResourceFromJabberId();

        if (!RosterPresence.TryConvertPresence(presence, out var rosterPresence))
        {
            return;
        }

        lock (_jabberIdToRosterEntry)
        {
            if (!_jabberIdToRosterEntry.TryGetValue(from, out var rosterEntry))
            {
                return;
            }

            rosterEntry.AddOrUpdatePresence(rosterPresence);
        }
    }
    #endregion

    #region roster entries
    /// <summary>
    /// Rebuilds the whole cache from one snapshot. Entries and groups are read off the calling
    /// thread, then the old data is cleared and refilled under the lock, so locked readers see
    /// either the old or the new contents, never a mix.
    /// </summary>
    private async Task CacheRosterEntries()
    {
        _logger.Trace("");
        try
        {
            // Copied to a local, so the worker reads entries and groups from the connection
            // current at start.
            var connection = _xmppConnection;
            if (connection == null)
            {
                return;
            }

            await Task.Run(() =>
            {
                java.util.Collection entries = connection.getRoster().getEntries();
                java.util.Collection groups = connection.getRoster().getGroups();

                lock (_jabberIdToRosterEntry)
                {
                    _jabberIdToRosterEntry.Clear();
                    _rosterGroups.Clear();
                    _rosterGroupsHashSet.Clear();

                    AddRosterEntries(entries);
                    AddRosterGroups(groups);
                }
            });
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
        }
    }

    /// <summary>
    /// Returns a new list the caller may keep or change after the lock is released; an unknown id
    /// or an error gives an empty list.
    /// </summary>
    internal List<RosterPresence> GetPresencesForJabberId(string jabberId)
    {
        List<RosterPresence> list = new List<RosterPresence>();
        try
        {
            lock (_jabberIdToRosterEntry)
            {
                RosterEntryWithPresence rosterEntry = GetRosterEntryForJabberId(jabberId);
                if (rosterEntry != null)
                {
                    list.AddRange(rosterEntry.GetRosterPresences());
                }
            }
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
        }

        return list;
    }

    /// <summary>
    /// Normalises the id the same way presenceChanged does, so both look up the same key; for
    /// example, user@host/phone and user@host find one entry. Returns null when nothing matches.
    /// </summary>
    internal RosterEntryWithPresence GetRosterEntryForJabberId(string jabberId)
    {
        string transformedJabberId = jabberId.RemoveResourceFromJabberId();
        try
        {
            lock (_jabberIdToRosterEntry)
            {
                if (_jabberIdToRosterEntry.TryGetValue(transformedJabberId, out var rosterEntry))
                {
                    return rosterEntry;
                }
            }
        }
        catch (Exception)
        {
        }
            
        return null;
    }

    private void AddRosterEntries(java.util.Collection rosterEntries)
    {
        lock (_jabberIdToRosterEntry)
        {
            Iterator it = rosterEntries.iterator();
            while (it.hasNext())
            {
                try
                {
                    RosterEntry rosterEntry;
                    var next = it.next();
                    if (next is string s)
                    {
                        rosterEntry = _xmppConnection.getRoster().getEntry(s);
                    }
                    else
                    {
                        rosterEntry = (RosterEntry)next;
                    }

                    if (rosterEntry == null)
                    {
                        continue;
                    }

                    AddRosterEntry(rosterEntry);
                }
                catch
                {
                    ;
                }
            }
        }
    }

    /// <summary>
    /// A user already cached is treated as a display name update, so adding twice does not reset
    /// its presences; a new entry is seeded with the presences the roster already knows.
    /// </summary>
    private void AddRosterEntry(RosterEntry rosterEntry)
    {
        lock (_jabberIdToRosterEntry)
        {
            if (_jabberIdToRosterEntry.ContainsKey(rosterEntry.getUser()))
            {
                UpdateRosterEntry(rosterEntry);
                return;
            }

            var rosterEntryWithPresence = new RosterEntryWithPresence(rosterEntry);
            _jabberIdToRosterEntry[rosterEntryWithPresence.JabberId] = rosterEntryWithPresence;
            InitializePresence(rosterEntryWithPresence);
        }
    }

    /// <summary>
    /// Only the display name is copied; an entry that is not cached, or whose name is unchanged, is
    /// left alone.
    /// </summary>
    private void UpdateRosterEntry(RosterEntry rosterEntry)
    {
        lock (_jabberIdToRosterEntry)
        {
            string displayName = rosterEntry.getName();
            string jabberId = rosterEntry.getUser();

            if (!_jabberIdToRosterEntry.TryGetValue(jabberId, out var rosterEntryWithPresence))
            {
                return;
            }

            if (rosterEntryWithPresence.DisplayName == displayName)
            {
                return;
            }

            rosterEntryWithPresence.DisplayName = displayName;
        }
    }

    private void RemoveRosterEntry(RosterEntry rosterEntry)
    {
        lock (_jabberIdToRosterEntry)
        {
            string jabberId = rosterEntry.getUser();
            if (!_jabberIdToRosterEntry.TryGetValue(jabberId, out var rosterEntryWithPresence))
            {
                return;
            }

            _jabberIdToRosterEntry.TryRemove(rosterEntryWithPresence.JabberId, out _);
        }
    }

    /// <summary>
    /// Runs with the lock held from AddRosterEntry. Iteration stops at the first null presence, and
    /// presences that fail to convert or throw are skipped.
    /// </summary>
    private void InitializePresence(RosterEntryWithPresence rosterEntryWithPresence)
    {
        Iterator it = _xmppConnection?.getRoster()?.getPresences(rosterEntryWithPresence.JabberId);
        if (it == null)
        {
            return;
        }

        while (it.hasNext())
        {
            try
            {
                var presence = (Presence)it.next();
                if (presence == null)
                {
                    return;
                }

                if (!RosterPresence.TryConvertPresence(presence, out var rosterPresence))
                {
                    continue;
                }

                rosterEntryWithPresence.AddOrUpdatePresence(rosterPresence);
            }
            catch
            {
                ;
            }
        }
    }

    private void AddRosterGroups(java.util.Collection rosterGroups)
    {
        lock (_jabberIdToRosterEntry)
        {
            Iterator it = rosterGroups.iterator();
            // Collects the names one per line, only for the single info log after the loop.
            string sb = "\n";
            while (it.hasNext())
            {
                try
                {
                    var next = (RosterGroup)it.next();
                    if (next == null)
                    {
                        continue;
                    }

                    string rosterGroupName = next.getName();
                    sb += rosterGroupName + "\n";
                    _rosterGroups.Add(rosterGroupName);
                    _rosterGroupsHashSet.Add(rosterGroupName);
                }
                catch
                {
                    ;
                }
            }

            _logger.Info("Roster groups: " + sb);
        }
    }

    public bool IsKnownRosterGroupName(string rosterGroupName)
    {
        lock (_jabberIdToRosterEntry)
        {
            // The match is exact and case-sensitive, using the default string comparer of the
            // HashSet.
            return _rosterGroupsHashSet.Contains(rosterGroupName);
        }
    }

    public List<string> GetRosterGroupNames()
    {
        lock (_jabberIdToRosterEntry)
        {
            return new List<string>(_rosterGroups);
        }
    }

    /// <summary>
    /// Returns fresh id and display name pairs; presences are not included.
    /// </summary>
    public List<ChatParticipant> GetRosterEntries()
    {
        List<ChatParticipant> list = new List<ChatParticipant>();
        lock (_jabberIdToRosterEntry)
        {
            foreach (var v in _jabberIdToRosterEntry.Values)
            {
                list.Add(new ChatParticipant(v.JabberId, v.DisplayName));
            }
        }

        return list;
    }
    #endregion
}
