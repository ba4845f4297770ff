/*
 * Gives the loaded list of recorded calls as DynamicData change sets, loads it through Load with a
 * filter and a reload flag, and deletes entries by id.
 */
using DynamicData;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;

namespace CYTEREN.Domain.Services.Various.Proxies.Interfaces;

/// <summary>
/// The loaded list of recorded calls.
/// </summary>
public interface IMonitorListService : IDisposable
{
    IObservable<IChangeSet<UciVoiceListEntry>> Connect();

    void Load(MonitorListFilter listFilter, bool reload = false);

    void Clear();

    Task DeleteEntryAsync(string monitorId);
}
