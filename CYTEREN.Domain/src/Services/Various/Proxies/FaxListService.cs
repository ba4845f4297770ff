/*
 * Keeps a filtered, paged fax list synced with the injected fax-list service. It loads pages
 * through GetEntriesAsync, sends deletes and folder moves to the server after updating the local
 * list, and applies change events by inserting, deleting and re-foldering entries in the order
 * given in HandleListChanged. Incoming entries are inserted only when their folder, group and
 * timestamp match the current filter.
 */
using DynamicData;
using NLog;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Splat;

namespace CYTEREN.Domain.Services.Various.Proxies
{
    public class FaxListService : ListService<UciFaxListEntry, FaxListFilter>, IFaxListService
    {
        private readonly IUciFaxListService _uciFaxListService;
        protected override FaxListFilter DefaultFilter { get; }

        public FaxListService(IUciFaxListService uciFaxListService = null)
        {
            _uciFaxListService = uciFaxListService ?? Locator.Current.GetService<IUciFaxListService>();

            // Starts on the incoming folder, the last seven days and all groups.
            DefaultFilter = new FaxListFilter(FaxFolder.Incoming, TimeFilter.LastSeven, GroupFilter.All, false);
            EventTypes.Add(EventType.UciFaxListChangedEvent);
        }

        public override Task OnEventReceived(EventBase eventBase)
        {
            base.OnEventReceived(eventBase);

            if (eventBase.EventType == EventType.UciFaxListChangedEvent)
            {
                HandleListChanged((UciFaxListChangedEvent) eventBase);
            }

            return Task.CompletedTask;
        }

        protected override async Task<List<UciFaxListEntry>> GetEntriesAsync()
        {
            var uciFaxListEntries = new List<UciFaxListEntry>();

            // Viewing FaxNew also fetches FaxOld first, with the same offset and count, so a page
            // can hold up to twice RequestCount entries, with old faxes before new ones.
            if (ListFilter.Folder == UciFaxFolder.FaxNew)
            {
                uciFaxListEntries.AddRange(await _uciFaxListService.GetFaxListAsync(ListFilter.EndDate, ListFilter.StartDate, UciFaxFolder.FaxOld, ListFilter.GroupId, ListFilter.SortBy, ListFilter.OrderDirection, StartOffset, ListFilter.RequestCount));
            }
            
            uciFaxListEntries.AddRange(await _uciFaxListService.GetFaxListAsync(ListFilter.EndDate, ListFilter.StartDate, ListFilter.Folder, ListFilter.GroupId, ListFilter.SortBy, ListFilter.OrderDirection, StartOffset, ListFilter.RequestCount));

            return uciFaxListEntries.Select(uciFaxListEntry => {
                var groupName = GetGroupName(uciFaxListEntry.GroupId);
                uciFaxListEntry.GroupName = groupName;
                return uciFaxListEntry;
            }).ToList();
        }

        public async Task DeleteEntryAsync(string faxId)
        {
            var entryToDelete = GetUciFaxListEntry(faxId);

            // The local entry is removed before the server call, which is made even if no local
            // match exists.
            if (entryToDelete != null)
            {
                List.Remove(entryToDelete);
            }

            await _uciFaxListService.DeleteFaxListEntryAsync(faxId);
        }

        public async Task MoveEntryAsync(string faxId, UciFaxFolder uciFaxFolder)
        {
            foreach (var uciFaxListEntry in List.Items)
            {
                if (uciFaxListEntry.Id.Equals(faxId))
                {
                    // The local entry's folder is changed in place, so it stays visible with its
                    // new folder unless the removal below applies.
                    uciFaxListEntry.UciFaxFolder = uciFaxFolder;

                    // Only remove the entry if it is moved trough a folder that doesnt contain it
                    if (uciFaxFolder == UciFaxFolder.FaxPrivate && ListFilter.Folder != UciFaxFolder.FaxPrivate)
                    {
                        List.Remove(uciFaxListEntry);
                    }

                    // Only the first entry with that Id is changed.
                    break;
                }
            }

            await _uciFaxListService.MoveFaxListEntryAsync(faxId, uciFaxFolder);
        }

        private void HandleListChanged(UciFaxListChangedEvent eventBase)
        {
            Enqueue(() => Task.Run(() => {
                // Inserts run before deletes and moves, so an entry that is both new and deleted
                // in one event ends up removed.
                InsertFaxListEntry(eventBase.NewEntry);
                DeleteFaxListEntries(eventBase.DeletedEntryIds);
                MoveFaxListEntries(eventBase.MovedEntries);
            }));
        }

        private void InsertFaxListEntry(UciFaxListEntry uciFaxListEntry)
        {
            if (uciFaxListEntry == null)
                return;

            // Duplicate Ids are skipped, which keeps GetUciFaxListEntry's SingleOrDefault from
            // throwing.
            if (IsEntryAlreadyInserted(uciFaxListEntry)) return;

            if (!IsUciFaxListEntryMatchingFilter(uciFaxListEntry))
                return;

            var groupName = GetGroupName(uciFaxListEntry.GroupId);
            uciFaxListEntry.GroupName = groupName;
            List.Insert(0, uciFaxListEntry);
        }

        private void DeleteFaxListEntries(IEnumerable<string> voicemailListEntriesId)
        {
            // Ids with no local entry are filtered out and ignored.
            foreach (var faxToDelete in voicemailListEntriesId.Select(this.GetUciFaxListEntry).Where(voicemailEntry => voicemailEntry != null))
            {
                List.Remove(faxToDelete);
            }
        }

        private void MoveFaxListEntries(IEnumerable<UciFaxListEntry> movedUciFaxListEntries)
        {
            foreach (var uciFaxListEntry in movedUciFaxListEntries)
            {
                // Move the entry in the local list just if the entry is part of it
                var faxToMove = GetUciFaxListEntry(uciFaxListEntry.Id);

                // Entries are re-foldered but never removed here, even if their new folder no
                // longer matches the filter.
                if (faxToMove != null)
                {
                    if (!faxToMove.UciFaxFolder.Equals(uciFaxListEntry.UciFaxFolder))
                    {
                        faxToMove.UciFaxFolder = uciFaxListEntry.UciFaxFolder;
                    }
                }
            }
        }

        private bool IsEntryAlreadyInserted(UciFaxListEntry uciFaxListEntry)
        {
            return List.Items.Any(x => x.Id == uciFaxListEntry.Id);
        }

        private bool IsUciFaxListEntryMatchingFilter(UciFaxListEntry uciFaxListEntry)
        {
            bool IsFolderValid()
            {
                var validation = uciFaxListEntry.UciFaxFolder == ListFilter.Folder;

                // Special case, to display fax new and fax spam at the same time
                if (!validation && uciFaxListEntry.UciFaxFolder <= UciFaxFolder.FaxSpam && ListFilter.Folder <= UciFaxFolder.FaxSpam)
                    validation = true;

                return validation;
            }

            bool IsGroupValid()
            {
                return string.IsNullOrEmpty(ListFilter.GroupId) || uciFaxListEntry.GroupId == ListFilter.GroupId;
            }

            bool IsTimeValid()
            {
                // Both bounds are inclusive: a fax stamped exactly at StartDate or EndDate is
                // accepted.
                return uciFaxListEntry.Timestamp >= ListFilter.StartDate && uciFaxListEntry.Timestamp <= ListFilter.EndDate;
            }

            // Checks run folder, group, then time, and the first failure rejects the entry.
            if (!IsFolderValid()) return false;
            if (!IsGroupValid()) return false;
            if (!IsTimeValid()) return false;

            return true;
        }

        private UciFaxListEntry GetUciFaxListEntry(string faxId)
        {
            return List.Items.SingleOrDefault(uciFaxListEntry => uciFaxListEntry.Id.Equals(faxId));
        }
    }
}
