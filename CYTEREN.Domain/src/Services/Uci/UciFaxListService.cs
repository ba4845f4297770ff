/*
 * Each list request converts the dates, folder and ordering to the client's types, runs on the
 * thread pool, and wraps every FaxListEntry of the answer in a UciFaxListEntry that gets the phone
 * number converter. Each of the three server events becomes one UciFaxListChangedEvent that fills
 * only the member that fits it: the new entry, the deleted ids or the moved entries. Nothing is
 * cached here, so every page is requested anew.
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
/// The faxes on the server: pages of the list, moving, deleting and the fax document. New,
/// deleted and moved faxes from the server go on as UciFaxListChangedEvent. Requests run on the
/// thread pool; a failure is logged and gives an empty result.
/// </summary>
public class UciFaxListService : UciService<UciFaxListEvents, UciFaxListRequests>, IUciFaxListService, UciFaxListEvents
{
    /// <summary>
    /// May be null when it is neither passed in nor registered; it is handed to every entry as it
    /// is.
    /// </summary>
    private readonly IPhoneNumberConverterService? _phoneNumberConverter;

    public UciFaxListService(IUciConnectionService? uciConnectionService = null, IEventService? eventService = null,
        IPhoneNumberConverterService? phoneNumberConverter = null, string? agentName = null)
        : base(uciConnectionService, eventService, agentName)
    {
        _phoneNumberConverter = phoneNumberConverter ?? Locator.Current.GetService<IPhoneNumberConverterService>();
    }

    public async Task<List<UciFaxListEntry>> GetFaxListAsync(DateTime endDate, DateTime startDate, UciFaxFolder folder, string groupId,
        UciFaxListEntryProperties orderBy, UciOrderDirection orderDirection, int startOffset, int requestCount)
    {
        return await Task.Run(() =>
        {
            var result = new List<UciFaxListEntry>();
            try
            {
                // The end date comes before the start date in the request's argument order;
                // startOffset and requestCount select the page.
                var entries = Requests?.getFaxList(endDate.ConvertUciTimestampWithAdjustment(), startDate.ConvertUciTimestampWithAdjustment(),
                                                   folder.ConvertFaxFolder(), groupId, orderBy.ConvertOrderByProperty(),
                                                   orderDirection.ConvertOrderDirection(), startOffset, requestCount)?.getEntries();
                // A null answer or a null entry list gives zero rounds and an empty list.
                for (var i = 0; i < (entries?.size() ?? 0); i++)
                {
                    if (entries!.get(i) is FaxListEntry entry)
                    {
                        result.Add(new UciFaxListEntry(entry, _phoneNumberConverter));
                    }
                }
            }
            catch (Exception e)
            {
                // Entries converted before an exception stay in the result, so a failure part way
                // through returns a partial page rather than nothing.
                Logger.Error(e);
            }

            return result;
        });
    }

    public async Task DeleteFaxListEntryAsync(string faxId)
    {
        await Task.Run(() =>
        {
            try
            {
                Requests?.deleteFaxListEntry(faxId);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        });
    }

    public async Task MoveFaxListEntryAsync(string faxId, UciFaxFolder folder)
    {
        await Task.Run(() =>
        {
            try
            {
                Requests?.moveFaxListEntry(faxId, folder.ConvertFaxFolder());
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        });
    }

    public async Task<string> GetFaxFileAsync(string faxId)
    {
        return await Task.Run(() =>
        {
            try
            {
                // Returns the path the client reports for the file, or an empty string when there
                // is no session, no file or no path.
                return Requests?.getFaxFile(faxId)?.getPath() ?? string.Empty;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return string.Empty;
            }
        });
    }

    public void newFaxListEntry(FaxListEntry entry)
    {
        EventService?.Enqueue(new UciFaxListChangedEvent { NewEntry = new UciFaxListEntry(entry, _phoneNumberConverter) });
    }

    public void deletedFaxListEntries(List entryIds)
    {
        // The Java list of ids becomes a list of strings for the event.
        EventService?.Enqueue(new UciFaxListChangedEvent { DeletedEntryIds = entryIds.ConvertToStringList() });
    }

    public void movedFaxListEntries(List movedEntries)
    {
        var entries = new List<UciFaxListEntry>();
        // A null list still enqueues an event, with an empty MovedEntries list.
        for (var i = 0; i < (movedEntries?.size() ?? 0); i++)
        {
            // Items that are not moved data, or that carry no entry, are skipped.
            if ((movedEntries!.get(i) as FaxListEntryMovedData)?.getFaxListEntry() is { } entry)
            {
                entries.Add(new UciFaxListEntry(entry, _phoneNumberConverter));
            }
        }

        EventService?.Enqueue(new UciFaxListChangedEvent { MovedEntries = entries });
    }
}
