/*
 * Keeps the local chat history in step with a server-side archive by paging through a list of chat
 * collections and then through each collection's messages. A periodic timer starts a sync, which
 * sends a list request. Each answered list page triggers one retrieve request per collection (room
 * partners excepted), plus the next list request if more pages remain. Each answered retrieve page
 * hands its messages to the chat service and asks for the next page. Pending requests are kept by
 * packet ID in two dictionaries, all guarded by locking on the list dictionary, and a second timer
 * drops requests left unanswered for a minute.
 */
namespace CYTEREN.Domain.Services.Chat
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using Models.Chat;
    using NLog;
    using SolvaRia.Utils.Utils;

    /// <summary>
    /// Synchronization of the chat history between the local database and the remote archive.
    /// </summary>
    public class ArchiveSyncController : IDisposable
    {
        private readonly NLog.Logger _logger;
        private readonly ChatService _chatService;
        /// <summary>
        /// Pending list requests by packet ID; a response whose ID is not here is ignored. This
        /// dictionary is also the single lock object for all sync state, including the retrieve
        /// dictionary.
        /// </summary>
        private readonly ConcurrentDictionary<string, IqCollectionListRequest> _syncRunningCollectionListRequests = new ConcurrentDictionary<string, IqCollectionListRequest>();
        /// <summary>
        /// Pending retrieve requests by packet ID; a sync counts as in progress while either
        /// dictionary has entries.
        /// </summary>
        private readonly ConcurrentDictionary<string, IqCollectionRetrieveRequest> _syncRunningCollectionRetrieveRequests = new ConcurrentDictionary<string, IqCollectionRetrieveRequest>();
        private readonly Timer _syncChatHistoryTimer;
        private readonly Timer _syncChatHistoryWaitForResponsesTimer;
        /// <summary>
        /// Lower bound for the next sync, only ever moved forward by responses; MinValue makes
        /// StartSync request everything without subtracting an overlap.
        /// </summary>
        private DateTime _lastSync = DateTime.MinValue;
        /// <summary>
        /// Passed on with every batch of archived messages; reset to empty while sync is stopped.
        /// </summary>
        private string _ownJabberId = string.Empty;

        /// <summary>
        /// Set when a list page comes back empty or is the last page, or when a message page is the
        /// last; reset only when sync stops.
        /// </summary>
        public bool IsSynchronized { get; private set; }

        public ArchiveSyncController(ChatService chatService, string agentName)
        {
            _logger = NLogConfigurator.GetLogger4CurrentClass(agentName);
            _chatService = chatService;
            // Both timers are created without a due time, so nothing fires until
            // StartAutomaticChatHistorySynchronization calls Change.
            _syncChatHistoryTimer = new Timer(OnSyncChatHistoryTimer_Elapsed);
            _syncChatHistoryWaitForResponsesTimer = new Timer(OnSyncChatHistoryWaitForResponsesTimer_Elapsed);
            IsSynchronized = false;
        }

        /// <summary>
        /// Starts the automatic synchronization of the chat history on login.
        /// </summary>
        internal void StartAutomaticChatHistorySynchronization(DateTime lastSync, string ownJabberId)
        {
            lock (_syncRunningCollectionListRequests)
            {
                try
                {
                    // Stopping first drops requests from an earlier session and resets state, so a
                    // new login starts from the given lastSync; the nested lock is allowed because
                    // Monitor locks are reentrant on the same thread.
                    StopAutomaticChatHistorySynchronization();
                    _ownJabberId = ownJabberId;
                    _lastSync = lastSync;
                    _syncChatHistoryTimer.Change(1000, 600000); // 10 min, only as fallback (every login is synced anyway)
                    // Checks every 5 s for requests that have waited a minute or more.
                    _syncChatHistoryWaitForResponsesTimer.Change(5000, 5000);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Stops the automatic synchronization of the chat history.
        /// </summary>
        public void StopAutomaticChatHistorySynchronization()
        {
            lock (_syncRunningCollectionListRequests)
            {
                try
                {
                    ClearSyncRequestsLists();
                    IsSynchronized = false;
                    _ownJabberId = string.Empty;
                    _lastSync = DateTime.MinValue;
                    // -1 is Timeout.Infinite for both due time and period, which disables the
                    // timer without disposing it, so a later Start can reuse it.
                    _syncChatHistoryTimer?.Change(-1, -1);
                    _syncChatHistoryWaitForResponsesTimer?.Change(-1, -1);
                }
                catch (Exception)
                {
                }
            }
        }

        private void OnSyncChatHistoryTimer_Elapsed(object sender)
        {
            StartSync();
        }

        /// <summary>
        /// Drops each pending request whose Timestamp is at least one minute old, so a lost
        /// response cannot keep IsSyncInProgress true and block StartSync forever; a late response
        /// then finds no entry and is ignored.
        /// </summary>
        private void OnSyncChatHistoryWaitForResponsesTimer_Elapsed(object sender)
        {
            lock (_syncRunningCollectionListRequests)
            {
                if (_syncRunningCollectionListRequests.IsEmpty && _syncRunningCollectionRetrieveRequests.IsEmpty)
                {
                    return;
                }
                var currentTime = DateTime.Now;
                var timeSpan = new TimeSpan(0, minutes: 1, 0);
                // IDs are collected first and removed afterwards, keeping removal out of the
                // enumeration of Values.
                var itemsToRemove = new List<string>();

                foreach (var packet in _syncRunningCollectionListRequests.Values)
                {
                    if (currentTime - packet.Timestamp < timeSpan)
                    {
                        continue;
                    }
                    itemsToRemove.Add(packet.getPacketID());
                    _logger.Warn($"{nameof(IqCollectionListRequest)} timed out: {packet.Timestamp}");
                }
                foreach (var item in itemsToRemove)
                {
                    _syncRunningCollectionListRequests.TryRemove(item, out _);
                }
                itemsToRemove.Clear();

                foreach (var packet in _syncRunningCollectionRetrieveRequests.Values)
                {
                    if (currentTime - packet.Timestamp < timeSpan)
                    {
                        continue;
                    }
                    itemsToRemove.Add(packet.getPacketID());
                    _logger.Warn($"{nameof(IqCollectionRetrieveRequest)} timed out: {packet.Timestamp}");
                }
                foreach (var item in itemsToRemove)
                {
                    _syncRunningCollectionRetrieveRequests.TryRemove(item, out _);
                }
            }
        }

        private bool IsSyncInProgress()
        {
            lock (_syncRunningCollectionListRequests)
            {
                return !_syncRunningCollectionListRequests.IsEmpty || !_syncRunningCollectionRetrieveRequests.IsEmpty;
            }
        }

        private void ClearSyncRequestsLists()
        {
            lock (_syncRunningCollectionListRequests)
            {
                // When nothing is pending, nothing is cleared and nothing is logged.
                if (!IsSyncInProgress())
                {
                    return;
                }
                _logger.Trace("Stop synchronization.");
                _syncRunningCollectionListRequests.Clear();
                _syncRunningCollectionRetrieveRequests.Clear();
            }
        }

        /// <summary>
        /// Starts a sync unless not logged in or requests from a previous run are still pending;
        /// the pending check and the first request run under one lock, so two timer ticks cannot
        /// start two runs.
        /// </summary>
        private void StartSync()
        {
            if (_chatService?.IsLoggedIn != true)
            {
                return;
            }
            _logger.Trace("");
            lock (_syncRunningCollectionListRequests)
            {
                if (IsSyncInProgress())
                {
                    return; // Already in progress.
                }
                var since = _lastSync;
                if (since != DateTime.MinValue)
                {
                    // Example: a _lastSync of 12:00 gives since 09:59. The guard keeps the
                    // subtraction from going below DateTime.MinValue, which would throw.
                    var minusOverlap = new TimeSpan(0, hours: 2, minutes: 1, 0);
                    if (since > DateTime.MinValue + minusOverlap)
                    {
                        since -= minusOverlap; // Sync with 2:01h overlap.
                    }
                }
                _logger.Trace($"Update since: {since} {since.Kind}");
                // An empty partner and a MaxValue end ask for the collections of every partner
                // from since onward, starting at index 0.
                RequestChatHistoryCollectionList(string.Empty, since, DateTime.MaxValue, 0);
            }
        }

        /// <summary>
        /// Registers the request before sending it so even a fast response finds its ID. Exceptions
        /// while building or sending are logged; a request already registered then stays pending
        /// until the timeout timer drops it.
        /// </summary>
        private void RequestChatHistoryCollectionList(string withJabberId, DateTime start, DateTime end, int after)
        {
            if (_chatService?.OpenFireConnection == null)
            {
                return;
            }
            try
            {
                var request = new IqCollectionListRequest(withJabberId, start, end, after);
                lock (_syncRunningCollectionListRequests)
                {
                    _syncRunningCollectionListRequests[request.getPacketID()] = request;
                }
                _logger.Trace($"Start time: {start}, after: {after}, request ID: {request.getPacketID()}");
                _chatService.LogPacket(true, request);
                _chatService.OpenFireConnection?.sendPacket(request);
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Same pattern as the list request, for one collection whose partner and start come from a
        /// list entry; after is the index of the first message wanted.
        /// </summary>
        private void RequestChatHistoryCollection(string withJabberId, string start, int after)
        {
            if (_chatService?.OpenFireConnection == null)
            {
                return;
            }
            try
            {
                var request = new IqCollectionRetrieveRequest(withJabberId, start, after);
                lock (_syncRunningCollectionListRequests)
                {
                    _syncRunningCollectionRetrieveRequests[request.getPacketID()] = request;
                }
                _logger.Trace($"With: {withJabberId}, start time: {start}, start index: {after}, request ID: {request.getPacketID()}");
                _chatService.LogPacket(true, request);
                _chatService.OpenFireConnection?.sendPacket(request);
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        internal void OnIqCollectionListReceived(IqCollectionListPacket packet)
        {
            var packetId = packet.getPacketID();
            _logger.Trace(packetId);
            _chatService?.LogPacket(false, packet);
            lock (_syncRunningCollectionListRequests)
            {
                if (!_syncRunningCollectionListRequests.TryRemove(packetId, out var listRequest))
                {
                    return;
                }
                var countReceived = packet.Chats.Count;
                if (countReceived == 0)
                {
                    IsSynchronized = true;
                    return; // All known.
                }
                foreach (var collectionChat in packet.Chats)
                {
                    if (collectionChat.With.Contains("@chatrooms."))
                    {
                        continue;
                    }
                    RequestChatHistoryCollection(collectionChat.With, collectionChat.Start, 0);
                }
                // Paging example: IndexAt 30 with 30 chats received and Set.Count 75 gives
                // indexLast 60, not last, so the next list request starts after index 60; the
                // following page of 15 reaches 75 and is last.
                var indexFirst = packet.Set.IndexAt;
                var countAvailable = packet.Set.Count;
                var isFirst = indexFirst == 0;
                var indexLast = indexFirst + countReceived;
                var isLast = indexLast >= countAvailable;

                _logger.Trace($"Count received: {countReceived}, count available: {countAvailable}, index first received: {indexFirst}, is first page: {isFirst}, is last page: {isLast}");
                if (isLast)
                {
                    // Update last sync.
                    var lastItemIndex = packet.Chats.Count - 1;
                    var collectionChat = packet.Chats[lastItemIndex];
                    var lastSyncUtcString = collectionChat.Start;
                    // On the last page the last entry's Start becomes the new _lastSync, but only
                    // if it is later, so the value never moves backwards.
                    var timestamp = TimeStampFromSync(lastSyncUtcString, 0);
                    if (timestamp > _lastSync)
                    {
                        _lastSync = timestamp;
                    }
                    IsSynchronized = true;
                    return;
                }
                // Request next page (part of the chats in the RSM result-set).
                RequestChatHistoryCollectionList(string.Empty, listRequest.StartUtc, DateTime.MaxValue, indexLast);
            }
        }

        /// <summary>
        /// Parses an archive time with invariant culture, converting it to UTC, then adds
        /// offsetSeconds. An unparsable string yields the current UTC time instead.
        /// </summary>
        private DateTime TimeStampFromSync(string lastSyncUtcString, int offsetSeconds)
        {
            if (!DateTime.TryParse(lastSyncUtcString, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out var timestamp))
            {
                _logger.Warn("Could not parse timestamp: " + lastSyncUtcString);
                return DateTime.UtcNow;
            }
            if (offsetSeconds != 0)
            {
                timestamp = timestamp.AddSeconds(offsetSeconds);
            }
            return timestamp;
        }

        /// <summary>
        /// Handles one page of messages from a collection. An empty page ends that collection
        /// without touching IsSynchronized or the chat service.
        /// </summary>
        internal void OnIqChatReceived(IqChatPacket packet)
        {
            var packetId = packet.getPacketID();
            _logger.Trace(packetId);
            _chatService?.LogPacket(false, packet);
            lock (_syncRunningCollectionListRequests) // Lock needed for multiple concurrent requests.
            {
                if (!_syncRunningCollectionRetrieveRequests.TryRemove(packetId, out var retrieveRequest))
                {
                    return;
                }
                var countReceived = packet.Messages.Count;
                if (countReceived == 0)
                {
                    return;
                }
                var indexFirst = packet.Set.IndexAt;
                var countAvailable = packet.Set.Count;
                var isFirst = indexFirst == 0;
                var indexLast = indexFirst + packet.Messages.Count;
                var isLast = indexLast >= countAvailable;
                _logger.Trace($"Count received: {countReceived}, count available: {countAvailable}, index first received: {indexFirst}, is first page: {isFirst}, is last page: {isLast}");
                if (isLast)
                {
                    // Update last sync.
                    var lastItemIndex = packet.Messages.Count - 1;
                    // Message Seconds are added to the collection start. Example: Start 10:00:00Z
                    // and a last message at Seconds 90 give 10:01:30Z, which replaces _lastSync
                    // only if it is later.
                    var lastDeltaSec = packet.Messages[lastItemIndex].Seconds;
                    var timestamp = TimeStampFromSync(retrieveRequest.Start, lastDeltaSec);
                    if (timestamp > _lastSync)
                    {
                        _lastSync = timestamp;
                    }
                    IsSynchronized = true;
                }
                // Every non-empty page is passed on; on the last page _lastSync already holds the
                // updated value.
                _chatService?.OnReceivedArchivedMessages(packet.Messages, retrieveRequest.Start, retrieveRequest.With,
                    _lastSync, _ownJabberId);
                // Further pages keep the same partner and start and continue from indexLast.
                if (isLast)
                {
                    return;
                }
                // Request next page.
                RequestChatHistoryCollection(retrieveRequest.With, retrieveRequest.Start, indexLast);
            }
        }

        /// <summary>
        /// Stops first so pending requests and state are cleared, then releases both timers.
        /// </summary>
        public void Dispose()
        {
            StopAutomaticChatHistorySynchronization();
            _syncChatHistoryTimer?.Dispose();
            _syncChatHistoryWaitForResponsesTimer?.Dispose();
        }
    }
}
