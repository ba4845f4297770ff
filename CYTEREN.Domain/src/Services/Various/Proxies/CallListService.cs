/*
 * Keeps a filtered, paged call list and a separate list of the seven most recent outbound calls
 * for redialling, both fed from the injected call-list service. Page loads go through
 * GetEntriesAsync, while change events arriving in OnEventReceived are handed to Enqueue and then
 * inserted into or replaced in the local list. A connect event reloads the redial list and a
 * disconnect empties it. New outbound calls are added to the redial list before the view filter is
 * checked, so it does not depend on the user's current filter.
 */
using DynamicData;
using NLog;
using Splat;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CYTEREN.Domain.Services.Various.Proxies
{
    public class CallListService : ListService<UciCallListEntry, CallListFilter>, ICallListService
    {
        private readonly IUciCallListService _uciCallListService;
        protected override CallListFilter DefaultFilter { get; }
        /// <summary>
        /// Capped at seven entries, newest first, both by the reload query and by UpdateRedialList.
        /// </summary>
        private readonly ISourceList<UciCallListEntry> _redialList = new SourceList<UciCallListEntry>();

        public IObservable<IChangeSet<UciCallListEntry>> ConnectRedials() => _redialList.Connect();

        public CallListService(IUciCallListService uciCallListService = null)
        {
            // The service comes from the constructor argument if given, otherwise from the Splat
            // locator.
            _uciCallListService = uciCallListService ?? Locator.Current.GetService<IUciCallListService>();

            DefaultFilter = new CallListFilter(CallFolder.All, TimeFilter.LastSeven, GroupFilter.Own, false);
            EventTypes.Add(EventType.UciCallListChangedEvent);
        }

        public override Task OnEventReceived(EventBase eventBase)
        {
            base.OnEventReceived(eventBase);

            switch (eventBase.EventType)
            {
                // The `when` guard makes only a connected event reload, so the next case catches
                // every disconnected state event.
                case EventType.UciConnectionStateEvent when ((UciConnectionStateEvent) eventBase).UciConnected:
                    ReloadRedialListAsync();
                    break;
                case EventType.UciConnectionStateEvent:
                    // Only the redial list is cleared here; the main List keeps its entries.
                    ClearCallList();
                    break;
                case EventType.UciCallListChangedEvent:
                    HandleListChanged((UciCallListChangedEvent) eventBase);
                    break;
            }

            return Task.CompletedTask;
        }

        public async Task DeleteEntryAsync(string callId)
        {
            // The local entry is removed first so the view updates at once; the server delete is
            // sent even when no local entry matched.
            var entryToDelete = GetUciVoiceListEntry(callId);

            if (entryToDelete != null)
            {
                List.Remove(entryToDelete);
            }

            await _uciCallListService.DeleteCallListEntriesAsync(new List<string> {callId});
        }

        protected override async Task<List<UciCallListEntry>> GetEntriesAsync()
        {
             // The first date argument takes the later bound (EndDate here, tomorrow in the redial
             // reload). Each entry is given its group name before it is returned.
             return (await _uciCallListService.GetCallListAsync(ListFilter.EndDate, ListFilter.StartDate, ListFilter.Direction, ListFilter.CallResult, ListFilter.GroupId, ListFilter.SortBy, ListFilter.OrderDirection, StartOffset, ListFilter.RequestCount)).Select(uciCallListEntry => {
                var groupName = GetGroupName(uciCallListEntry.GroupId);
                uciCallListEntry.GroupName = groupName;
                return uciCallListEntry;
            }).ToList();
        }

        private void ClearCallList()
        {
            _redialList.Edit(innerList => { innerList.Clear(); });
        }

        private void ReloadRedialListAsync()
        {
            // Connection is checked here and again inside the queued work, because it may drop
            // before that work runs.
            if (!UciConnected) return;
            Logger.Trace("Enqueue reload redial list");
            Enqueue(async () => {
                Logger.Trace("Execute reload redial list");
                var redialList = new List<UciCallListEntry>();
                // The window runs from 30 days ago to tomorrow, so calls made today are included
                // whatever the time of day.
                var startDate = DateTime.Now.AddDays(1);
                var endDate = DateTime.Now.AddDays(-30);
                var offset = 0;

                if (!UciConnected) return;
                var voiceCallListEntries = await _uciCallListService.GetCallListAsync(startDate, endDate, UciCallDirection.CdrOutbound, UciCallResult.CdrResultBoth, string.Empty, UciCallListEntryProperties.CdrStartTime, UciOrderDirection.OrderDescending, offset, 7);
                redialList.AddRange(voiceCallListEntries);
                // The new list is built first and then swapped in with one Edit, so subscribers
                // receive a single clear-and-fill change set.
                _redialList.Edit(innerList => {
                    innerList.Clear();
                    innerList.AddRange(redialList);
                });
            });
        }

        private void HandleListChanged(UciCallListChangedEvent eventBase)
        {
            Enqueue(() => Task.Run(() => {
                var newEntry = eventBase?.NewEntry;
                var updatedEntry = eventBase?.UpdatedEntry;

                // A new entry wins; if an event carries both a new and an updated entry, the
                // update is ignored.
                if (newEntry != null)
                    AddListEntry(newEntry);
                else if (updatedEntry != null)
                    UpdateListEntry(updatedEntry);
            }));
        }

        private void AddListEntry(UciCallListEntry uciCallListEntry)
        {
            // If the entry is already in the main list, the method returns before the redial list
            // is touched.
            if (IsEntryAlreadyInserted(uciCallListEntry)) return;

            if (uciCallListEntry.CallDirection == UciCallDirection.CdrOutbound)
                UpdateRedialList(uciCallListEntry);

            if (!IsGroupValid(uciCallListEntry))
                return;

            if (!IsDirectionValid(uciCallListEntry))
                return;

            var groupName = GetGroupName(uciCallListEntry.GroupId);
            uciCallListEntry.GroupName = groupName;
            // Index 0 keeps the newest call at the top.
            List.Insert(0, uciCallListEntry);
        }

        private void UpdateListEntry(UciCallListEntry updatedUciCallListEntry)
        {
            var oldUciCallListEntry = List.Items.FirstOrDefault(x => x.Id.Equals(updatedUciCallListEntry.Id));

            // Updates for entries not loaded locally are dropped, even if they would match the
            // filter.
            if (oldUciCallListEntry == null)
                return;

            var groupName = GetGroupName(updatedUciCallListEntry.GroupId);
            updatedUciCallListEntry.GroupName = groupName;
            List.Replace(oldUciCallListEntry, updatedUciCallListEntry);
        }

        private bool IsEntryAlreadyInserted(UciCallListEntry uciCallListEntry)
        {
            return List.Items.Any(x => x.Id == uciCallListEntry.Id);
        }

        private bool IsGroupValid(UciCallListEntry newCallListEntry)
        {
            // An empty or missing filter group means all groups pass.
            if (string.IsNullOrEmpty(ListFilter?.GroupId))
                return true;

            // For example, with GroupId "NON_GROUP" a group call for any real group fails, and a
            // non-group call passes. With a real group id, only group calls for that id pass.
            if (newCallListEntry.IsGroupCall)
            {
                if (!ListFilter.GroupId.Equals(newCallListEntry.GroupId))
                    return false;
            }
            else
            {
                if (!ListFilter.GroupId.Equals("NON_GROUP") && !string.IsNullOrEmpty(ListFilter.GroupId))
                    return false;
            }

            return true;
        }

        private bool IsDirectionValid(UciCallListEntry newCallListEntry)
        {
            // Only the opposite direction or result is rejected. With the All folder or no filter,
            // every entry passes, and results other than answered or missed pass the Missed and
            // Answered folders.
            switch (ListFilter?.CallFolder)
            {
                case CallFolder.Incoming when newCallListEntry.CallDirection == UciCallDirection.CdrOutbound:
                case CallFolder.Outgoing when newCallListEntry.CallDirection == UciCallDirection.CdrInbound:
                case CallFolder.Missed when newCallListEntry.CallResult == UciCallResult.CdrAnswered:
                case CallFolder.Answered when newCallListEntry.CallResult == UciCallResult.CdrMissed:
                    return false;
            }

            return true;
        }

        private void UpdateRedialList(UciCallListEntry newCallListEntry)
        {
            if (_redialList.Items.Any(x => x.Id == newCallListEntry.Id)) return;
            _redialList.Insert(0, newCallListEntry);

            // For example, an eighth entry makes Count 8, so RemoveRange(7, 1) drops the oldest
            // entry from the end.
            if (_redialList.Count > 7)
                _redialList.RemoveRange(7, _redialList.Count - 7);
        }

        private UciCallListEntry GetUciVoiceListEntry(string callEntryId)
        {
            // SingleOrDefault throws if two entries share an Id; AddListEntry's duplicate check
            // keeps Ids unique.
            return List.Items.SingleOrDefault(uciCallListEntry => uciCallListEntry.Id.Equals(callEntryId));
        }

        public override void Dispose()
        {
            // The redial list is owned here, so it is disposed before the base class cleans up.
            _redialList?.Dispose();
            base.Dispose();
        }
    }
}
