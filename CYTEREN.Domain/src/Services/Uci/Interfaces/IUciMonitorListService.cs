/*
 * Lists the recorded calls on the server one page at a time, by date range, sort order, offset and
 * count, and deletes or opens them.
 */
using CYTEREN.Domain.Models.Uci.Lists;

namespace CYTEREN.Domain.Services.Uci.Interfaces;

/// <summary>
/// The recorded calls on the server.
/// </summary>
public interface IUciMonitorListService
{
    Task<List<UciVoiceListEntry>> GetMonitorListAsync(DateTime endDate, DateTime startDate, UciMonitorListEntryProperties orderBy,
        UciOrderDirection orderDirection, int startOffset, int requestCount);

    Task DeleteMonitorListEntryAsync(string monitorId);

    Task<FileStream?> GetMonitorFileStreamAsync(string monitorId);
}
