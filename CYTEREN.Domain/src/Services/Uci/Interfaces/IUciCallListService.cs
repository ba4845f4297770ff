using CYTEREN.Domain.Models.Uci.Lists;

namespace CYTEREN.Domain.Services.Uci.Interfaces;

/// <summary>
/// The call list on the server: pages of it, deleting, comments and the called-back mark.
/// </summary>
public interface IUciCallListService
{
    /// <summary>
    /// The calls between the two dates, the later one first; an empty group id means all groups.
    /// </summary>
    Task<List<UciCallListEntry>> GetCallListAsync(DateTime endDate, DateTime startDate, UciCallDirection callDirection,
        UciCallResult callResult, string groupId, UciCallListEntryProperties orderBy, UciOrderDirection orderDirection,
        int startOffset, int requestCount);

    Task DeleteCallListEntriesAsync(List<string> callIds);

    Task EditCommentAsync(string callId, string comment);

    Task ClearCommentAsync(string callId);

    Task ToggleCalledBackAsync(string callId, bool calledBack);
}
