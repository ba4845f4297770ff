/*
 * Specializes the paged list for monitor entries, fetched from the monitor-list service with the
 * current filter's date range, sort order and paging, each entry labelled with its cached group
 * name. On top of the base's connection handling, it listens for monitor-list change events and
 * prepends new entries through the same queue as page loads, skipping ids that are already
 * present. Deleting removes the local entry first and then awaits the service delete.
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
using MonitorListFilter = CYTEREN.Domain.Models.Various.Proxies.Lists.Filter.MonitorListFilter;

namespace CYTEREN.Domain.Services.Various.Proxies;

public class MonitorListService : ListService<UciVoiceListEntry, MonitorListFilter>, IMonitorListService
{
    private readonly IUciMonitorListService _uciMonitorListService;

    public MonitorListService(IUciMonitorListService? uciMonitorListService = null)
    {
        _uciMonitorListService = uciMonitorListService ?? Locator.Current.GetService<IUciMonitorListService>()!;

        // Adds monitor-list changes to the event types this receiver lists, next to the base's
        // connection-state type.
        EventTypes.Add(EventType.UciMonitorListChangedEvent);

        // Default: a voicemail filter on RecordedCalls covering the last seven days for all
        // groups.
        DefaultFilter = new MonitorListFilter(new VoicemailListFilter(VoicemailFolder.RecordedCalls, TimeFilter.LastSeven, GroupFilter.All));
    }

    protected override MonitorListFilter DefaultFilter { get; }

    public override Task OnEventReceived(EventBase eventBase)
    {
        // Base handling runs first so the connection state is current; its task is already
        // completed, so not awaiting it loses nothing.
        base.OnEventReceived(eventBase);

        switch (eventBase.EventType)
        {
            case EventType.UciMonitorListChangedEvent:
                HandleListChanged((UciMonitorListChangedEvent)eventBase);
                break;
        }

        return Task.CompletedTask;
    }

    protected override async Task<List<UciVoiceListEntry>> GetEntriesAsync()
    {
        // Fetches one page from StartOffset; the base advances StartOffset after this returns.
        var listEntries = await _uciMonitorListService.GetMonitorListAsync(ListFilter!.EndDate, ListFilter.StartDate, ListFilter.SortBy, ListFilter.OrderDirection, StartOffset, ListFilter.RequestCount);

        return listEntries
               .Select(uciMonitorEntry =>
               {
                   // Sets the group name on the fetched entry objects themselves before returning
                   // them.
                   var groupName = GetGroupName(uciMonitorEntry.GroupId);
                   uciMonitorEntry.GroupName = groupName;

                   return uciMonitorEntry;
               })
               .ToList();
    }

    public void Clear() => List.Clear();

    public async Task DeleteEntryAsync(string monitorId)
    {
        // SingleOrDefault throws InvalidOperationException if two entries share this id.
        var entryToDelete = List.Items.SingleOrDefault(item => item.Id.Equals(monitorId));

        List.Remove(entryToDelete);

        // The entry has already left the local list before the service call is awaited.
        await _uciMonitorListService.DeleteMonitorListEntryAsync(monitorId);
    }

    private void HandleListChanged(UciMonitorListChangedEvent eventBase)
    {
        // Queued so that an insert runs between page loads rather than during one.
        Enqueue(async () =>
        {
            await Task.Run(() =>
            {
                var uciVoiceListEntry = eventBase?.NewEntry;
                if (uciVoiceListEntry == null)
                {
                    return;
                }

                if (IsEntryAlreadyInserted(uciVoiceListEntry))
                {
                    return;
                }

                // Index 0 puts the newest entry on top; unlike the voicemail list, no filter check
                // is applied.
                List.Insert(0, uciVoiceListEntry);
            });
        });
    }

    private bool IsEntryAlreadyInserted(UciVoiceListEntry uciMonitorEntry) => List.Items.Any(x => x.Id == uciMonitorEntry.Id);
}
