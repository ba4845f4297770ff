using CYTEREN.Domain.Models.Uci.Lists;

namespace CYTEREN.Domain.Services.Uci.Interfaces;

/// <summary>
/// The faxes on the server: pages of the list, moving, deleting and the fax document.
/// </summary>
public interface IUciFaxListService
{
    Task<List<UciFaxListEntry>> GetFaxListAsync(DateTime endDate, DateTime startDate, UciFaxFolder folder, string groupId,
        UciFaxListEntryProperties orderBy, UciOrderDirection orderDirection, int startOffset, int requestCount);

    Task DeleteFaxListEntryAsync(string faxId);

    Task MoveFaxListEntryAsync(string faxId, UciFaxFolder folder);

    /// <summary>
    /// The local path of the fax document; empty when it could not be fetched.
    /// </summary>
    Task<string> GetFaxFileAsync(string faxId);
}
