using DynamicData;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;

namespace CYTEREN.Domain.Services.Various.Proxies.Interfaces;

/// <summary>
/// The loaded call list and the redial list of the latest outgoing calls.
/// </summary>
public interface ICallListService : IDisposable
{
    IObservable<IChangeSet<UciCallListEntry>> Connect();

    IObservable<IChangeSet<UciCallListEntry>> ConnectRedials();

    /// <summary>
    /// Loads the next page; with reload the list starts again with the given filter (null keeps
    /// the last one).
    /// </summary>
    void Load(CallListFilter listFilter, bool reload = false);

    Task DeleteEntryAsync(string callId);
}
