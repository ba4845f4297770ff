/*
 * Specializes the paged list for voicemail entries, fetched from the voicemail-list service by
 * folder, group, date range and sort order, each entry labelled with its group name. Change events
 * are applied through the shared queue in a fixed order: insert the new entry if it fits the
 * current filter, then remove deleted ids, then copy new folders onto moved entries. Delete and
 * move change the local list first and then forward the request to the service.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DynamicData;
using Splat;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;

namespace CYTEREN.Domain.Services.Various.Proxies;

public class VoicemailListService : ListService<UciVoiceListEntry, VoicemailListFilter>, IVoicemailListService
{
    private readonly IUciVoicemailListService _uciVoicemailListService;

    public VoicemailListService(IUciVoicemailListService? uciVoicemailListService = null)
    {
        _uciVoicemailListService = uciVoicemailListService ?? Locator.Current.GetService<IUciVoicemailListService>()!;

        // Default: the Voicemail folder over the last seven days for all groups.
        DefaultFilter = new VoicemailListFilter(VoicemailFolder.Voicemail, TimeFilter.LastSeven, GroupFilter.All);

        EventTypes.Add(EventType.UciVoicemailListChangedEvent);
    }

    protected override VoicemailListFilter DefaultFilter { get; }

    public override Task OnEventReceived(EventBase eventBase)
    {
        base.OnEventReceived(eventBase);

        switch (eventBase.EventType)
        {
            case EventType.UciVoicemailListChangedEvent:
                HandleListChanged((UciVoicemailListChangedEvent)eventBase);
                break;
        }

        return Task.CompletedTask;
    }

    protected override async Task<List<UciVoiceListEntry>> GetEntriesAsync()
    {
        var uciVoicemailListEntries = new List<UciVoiceListEntry>();

        // For the new-voicemail folder, old voicemails are fetched as well and placed ahead of the
        // new ones, with the same offset and count. With RequestCount 20 a page can therefore hold
        // up to 40 entries, while StartOffset still grows by 20.
        if (ListFilter!.Folder == UciVoiceFolder.VoicemailNew)
        {
            uciVoicemailListEntries.AddRange(await _uciVoicemailListService.GetVoiceMailListAsync(ListFilter.EndDate, ListFilter.StartDate, ListFilter.GroupId, UciVoiceFolder.VoicemailOld, ListFilter.SortBy, ListFilter.OrderDirection, StartOffset, ListFilter.RequestCount));
        }

        uciVoicemailListEntries.AddRange(await _uciVoicemailListService.GetVoiceMailListAsync(ListFilter.EndDate, ListFilter.StartDate, ListFilter.GroupId, ListFilter.Folder, ListFilter.SortBy, ListFilter.OrderDirection, StartOffset, ListFilter.RequestCount));

        return uciVoicemailListEntries.Select(uciVoiceListEntry =>
                                      {
                                          var groupName = GetGroupName(uciVoiceListEntry.GroupId);
                                          uciVoiceListEntry.GroupName = groupName;

                                          return uciVoiceListEntry;
                                      }).ToList();
    }

    public void Clear() => List.Clear();

    public async Task DeleteEntryAsync(string voicemailId)
    {
        var uciVoiceListEntryToDelete = GetUciVoiceListEntry(voicemailId);

        // A missing local entry is tolerated; the service delete runs either way.
        if (uciVoiceListEntryToDelete != default)
        {
            List.Remove(uciVoiceListEntryToDelete);
        }

        await _uciVoicemailListService.DeleteVoiceMailListEntryAsync(voicemailId);
    }

    public async Task MoveEntryAsync(string voicemailId, UciVoiceFolder uciVoiceFolder)
    {
        var listItems = List.Items;

        // Only the folder of the first matching entry changes; the entry stays in the list even if
        // the filter is on another folder.
        foreach (var uciVoiceListEntry in listItems)
        {
            if (uciVoiceListEntry.Id.Equals(voicemailId))
            {
                uciVoiceListEntry.UciVoiceFolder = uciVoiceFolder;
                break;
            }
        }

        await _uciVoicemailListService.MoveVoiceMailListEntryAsync(voicemailId, uciVoiceFolder);
    }

    private void HandleListChanged(UciVoicemailListChangedEvent eventBase)
    {
        Enqueue(async () =>
        {
            await Task.Run(() =>
            {
                // Insert runs before delete, so an entry that is both new and deleted in one event
                // ends up absent.
                InsertVoicemailListEntry(eventBase.NewEntry);
                DeleteVoicemailListEntries(eventBase.DeletedEntryIds);
                MoveVoicemailListEntries(eventBase.MovedEntries);
            });
        });
    }

    private void InsertVoicemailListEntry(UciVoiceListEntry? uciVoiceListEntry)
    {
        if (uciVoiceListEntry == null)
        {
            return;
        }

        if (IsEntryAlreadyInserted(uciVoiceListEntry))
        {
            return;
        }

        // Entries outside the current folder, group or date range are dropped rather than shown.
        if (!IsUciVoiceListEntryMatchingFilter(uciVoiceListEntry))
        {
            return;
        }

        var groupName = GetGroupName(uciVoiceListEntry.GroupId);
        uciVoiceListEntry.GroupName = groupName;

        List.Insert(0, uciVoiceListEntry);
    }

    private void DeleteVoicemailListEntries(IEnumerable<string> voicemailListEntriesId)
    {
        // Unknown ids map to null and are filtered out, so stale ids are ignored.
        var uciVoiceListEntryToDeleteList = voicemailListEntriesId
                                            .Select(GetUciVoiceListEntry)
                                            .Where(voicemailEntry => voicemailEntry != default);

        foreach (var uciVoiceListEntryToDelete in uciVoiceListEntryToDeleteList)
        {
            List.Remove(uciVoiceListEntryToDelete!);
        }
    }

    private void MoveVoicemailListEntries(IEnumerable<UciVoiceListEntry> movedVoiceListEntries)
    {
        foreach (var uciVoiceListEntry in movedVoiceListEntries)
        {
            // Moved entries are matched by id, and only their folder is copied; the event entry's
            // other fields are ignored.
            var voicemailListEntry = GetUciVoiceListEntry(uciVoiceListEntry.Id);

            if (voicemailListEntry == default)
            {
                continue;
            }

            if (!voicemailListEntry.UciVoiceFolder.Equals(uciVoiceListEntry.UciVoiceFolder))
            {
                voicemailListEntry.UciVoiceFolder = uciVoiceListEntry.UciVoiceFolder;
            }
        }
    }

    private bool IsEntryAlreadyInserted(UciVoiceListEntry uciVoiceListEntry) => List.Items.Any(x => x.Id == uciVoiceListEntry.Id);

    private bool IsUciVoiceListEntryMatchingFilter(UciVoiceListEntry uciVoiceListEntry)
    {
        bool IsFolderValid()
        {
            var result = uciVoiceListEntry.UciVoiceFolder == ListFilter!.Folder;

            // VoicemailNew and VoicemailOld count as one folder: an entry in VoicemailOld passes a
            // VoicemailNew filter, and the reverse holds too.
            if (!result && uciVoiceListEntry.UciVoiceFolder is UciVoiceFolder.VoicemailNew or UciVoiceFolder.VoicemailOld)
            {
                result = ListFilter.Folder is UciVoiceFolder.VoicemailNew or UciVoiceFolder.VoicemailOld;
            }

            return result;
        }

        // A group filter matches either the entry's GroupId or its MailboxId; an empty filter
        // group matches everything.
        bool IsGroupValid() => string.IsNullOrEmpty(ListFilter!.GroupId) || uciVoiceListEntry.GroupId == ListFilter.GroupId || uciVoiceListEntry.MailboxId == ListFilter.GroupId;

        // Both date bounds are inclusive.
        bool IsTimeValid() => uciVoiceListEntry.Timestamp >= ListFilter!.StartDate && uciVoiceListEntry.Timestamp <= ListFilter.EndDate;

        if (!IsFolderValid())
        {
            return false;
        }

        if (!IsGroupValid())
        {
            return false;
        }

        if (!IsTimeValid())
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns null when no entry has the id; throws InvalidOperationException when more than one
    /// does.
    /// </summary>
    private UciVoiceListEntry? GetUciVoiceListEntry(string voicemailId) => List.Items.SingleOrDefault(uciVoiceListEntry => uciVoiceListEntry.Id.Equals(voicemailId));
}
