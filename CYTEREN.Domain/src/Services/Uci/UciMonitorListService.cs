/*
 * Passes requests about the server's recorded calls on to the server and turns its notices into
 * events. A page of the list is read with the dates, sort order and direction converted to the
 * server's forms, and each entry is wrapped together with a phone number converter. A recording is
 * opened as a local file from the path the server returns. New and deleted entries reported by the
 * server become UciMonitorListChangedEvent objects on the event service, with only NewEntry or
 * only DeletedEntryIds set. No list is kept here.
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
/// The recorded calls on the server. New recordings from the server go on as
/// UciMonitorListChangedEvent. Requests run on the thread pool; a failure is logged and gives an
/// empty result.
/// </summary>
public class UciMonitorListService : UciService<UciMonitorListEvents, UciMonitorListRequests>, IUciMonitorListService, UciMonitorListEvents
{
    private readonly IPhoneNumberConverterService? _phoneNumberConverter;

    public UciMonitorListService(IUciConnectionService? uciConnectionService = null, IEventService? eventService = null,
        IPhoneNumberConverterService? phoneNumberConverter = null, string? agentName = null)
        : base(uciConnectionService, eventService, agentName)
    {
        // If no converter is passed in, Splat's locator is asked; the result may still be null,
        // and entries receive it as it is.
        _phoneNumberConverter = phoneNumberConverter ?? Locator.Current.GetService<IPhoneNumberConverterService>();
    }

    /// <summary>
    /// endDate comes before startDate, in the same order as the request takes them; startOffset and
    /// requestCount are passed on unchanged.
    /// </summary>
    public async Task<List<UciVoiceListEntry>> GetMonitorListAsync(DateTime endDate, DateTime startDate, UciMonitorListEntryProperties orderBy,
        UciOrderDirection orderDirection, int startOffset, int requestCount)
    {
        return await Task.Run(() =>
        {
            var result = new List<UciVoiceListEntry>();
            try
            {
                // A null answer or a null entry list gives an empty result.
                var entries = Requests?.getMonitorList(endDate.ConvertUciTimestampWithAdjustment(), startDate.ConvertUciTimestampWithAdjustment(),
                                                       orderBy.ConvertOrderByProperty(), orderDirection.ConvertOrderDirection(),
                                                       startOffset, requestCount)?.getEntries();
                for (var i = 0; i < (entries?.size() ?? 0); i++)
                {
                    if (entries!.get(i) is MonitorListEntry entry)
                    {
                        result.Add(new UciVoiceListEntry(entry, _phoneNumberConverter));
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

    public async Task DeleteMonitorListEntryAsync(string monitorId)
    {
        await Task.Run(() =>
        {
            try
            {
                Requests?.deleteMonitorListEntry(monitorId);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        });
    }

    /// <summary>
    /// The recording opened for reading; the caller disposes it. Null when it could not be had.
    /// </summary>
    public async Task<FileStream?> GetMonitorFileStreamAsync(string monitorId)
    {
        return await Task.Run(() =>
        {
            try
            {
                var path = Requests?.getMonitorFile(monitorId)?.getPath();
                // A null or empty path gives null. A path that cannot be opened throws, and that
                // is logged and also gives null.
                return string.IsNullOrEmpty(path) ? null : new FileStream(path, FileMode.Open, FileAccess.Read);
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        });
    }

    public void newMonitorListEntry(MonitorListEntry entry)
    {
        // The event is raised straight on the calling thread without going through the queue, and
        // only NewEntry is set.
        EventService?.Enqueue(new UciMonitorListChangedEvent { NewEntry = new UciVoiceListEntry(entry, _phoneNumberConverter) });
    }

    public void deletedMonitorListEntries(List entryIds)
    {
        // Only DeletedEntryIds is set, holding the server's Java list of ids converted to strings.
        EventService?.Enqueue(new UciMonitorListChangedEvent { DeletedEntryIds = entryIds.ConvertToStringList() });
    }
}
