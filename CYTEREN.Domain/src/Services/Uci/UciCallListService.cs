/*
 * Reads pages of the server's call list and forwards deletes, comments and the called-back mark
 * through the request object. Entries the server pushes are wrapped in UciCallListEntry with the
 * same number converter as fetched pages. They are enqueued as UciCallListChangedEvent: one event
 * per new entry, one per updated entry, or one per batch of deleted ids.
 */
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Utils;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using Splat;
using List = java.util.List;

namespace CYTEREN.Domain.Services.Uci;

/// <summary>
/// The call list on the server: pages of it, deleting, comments and the called-back mark. New and
/// changed entries from the server go on as UciCallListChangedEvent. Requests run on the thread
/// pool; a failure is logged and gives an empty result.
/// </summary>
public class UciCallListService : UciService<UciCallListEvents, UciCallListRequests>, IUciCallListService, UciCallListEvents
{
    /// <summary>
    /// May be null; it is handed unchecked to each UciCallListEntry built here.
    /// </summary>
    private readonly IPhoneNumberConverterService? _phoneNumberConverter;

    public UciCallListService(IUciConnectionService? uciConnectionService = null, IEventService? eventService = null,
        IPhoneNumberConverterService? phoneNumberConverter = null, string? agentName = null)
        : base(uciConnectionService, eventService, agentName)
    {
        _phoneNumberConverter = phoneNumberConverter ?? Locator.Current.GetService<IPhoneNumberConverterService>();
    }

    public async Task<List<UciCallListEntry>> GetCallListAsync(DateTime endDate, DateTime startDate, UciCallDirection callDirection,
        UciCallResult callResult, string groupId, UciCallListEntryProperties orderBy, UciOrderDirection orderDirection,
        int startOffset, int requestCount)
    {
        return await Task.Run(() =>
        {
            // Declared outside the try, so an exception part way through returns the entries
            // converted so far. For example, a failure at the fourth of ten entries gives a list
            // of three.
            var result = new List<UciCallListEntry>();
            try
            {
                // A missing request object or a null answer leaves entries null, and the loop
                // below then runs zero times, giving an empty list.
                var entries = Requests?.getCallList(endDate.ConvertUciTimestampWithAdjustment(), startDate.ConvertUciTimestampWithAdjustment(),
                                                    callDirection.ConvertCallDirection(), callResult.ConvertCallResult(), groupId,
                                                    orderBy.ConvertOrderByProperty(), orderDirection.ConvertOrderDirection(),
                                                    startOffset, requestCount)?.getEntries();
                for (var i = 0; i < (entries?.size() ?? 0); i++)
                {
                    // Elements that are not CallListEntry are skipped.
                    if (entries!.get(i) is CallListEntry entry)
                    {
                        result.Add(new UciCallListEntry(entry, _phoneNumberConverter));
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }

            return result;
        });
    }

    public async Task DeleteCallListEntriesAsync(List<string> callIds)
    {
        // An empty list returns without contacting the server.
        if (callIds.Count == 0)
        {
            return;
        }

        await RunAsync(requests => requests.deleteCallListEntries(UciUtils.ConvertToJavaLinkedList(callIds)));
    }

    public async Task EditCommentAsync(string callId, string comment)
    {
        await RunAsync(requests => requests.setCallListEntryComment(callId, comment));
    }

    public async Task ClearCommentAsync(string callId)
    {
        await RunAsync(requests => requests.clearCallListEntryComment(callId));
    }

    /// <summary>
    /// Sets the mark when calledBack is true, clears it otherwise.
    /// </summary>
    public async Task ToggleCalledBackAsync(string callId, bool calledBack)
    {
        // True sets the mark explicitly; false clears it through a separate request rather than
        // setting it to false.
        await RunAsync(requests =>
        {
            if (calledBack)
            {
                requests.setCallListEntryCalledBack(callId, true);
            }
            else
            {
                requests.clearCallListEntryCalledBack(callId);
            }
        });
    }

    public void newCallListEntry(CallListEntry entry)
    {
        // Each pushed entry is converted at once, on the thread that delivered the callback.
        EventService?.Enqueue(new UciCallListChangedEvent { NewEntry = new UciCallListEntry(entry, _phoneNumberConverter) });
    }

    public void updatedCallListEntry(CallListEntry entry)
    {
        EventService?.Enqueue(new UciCallListChangedEvent { UpdatedEntry = new UciCallListEntry(entry, _phoneNumberConverter) });
    }

    public void deletedCallListEntries(List entryIds)
    {
        // The Java list of ids becomes a string list; each event sets only one of its three
        // properties.
        EventService?.Enqueue(new UciCallListChangedEvent { DeletedEntryIds = entryIds.ConvertToStringList() });
    }
}
