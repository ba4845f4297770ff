/*
 * Gives the loaded fax list as DynamicData change sets, loads it through Load with a filter and a
 * reload flag, and deletes or moves single faxes by id.
 */
using DynamicData;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;

namespace CYTEREN.Domain.Services.Various.Proxies.Interfaces;

/// <summary>
/// The loaded fax list.
/// </summary>
public interface IFaxListService : IDisposable
{
    IObservable<IChangeSet<UciFaxListEntry>> Connect();

    void Load(FaxListFilter listFilter, bool reload = false);

    Task DeleteEntryAsync(string faxId);

    Task MoveEntryAsync(string faxId, UciFaxFolder uciFaxFolder);
}
