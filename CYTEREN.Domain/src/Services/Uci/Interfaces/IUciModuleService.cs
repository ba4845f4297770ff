using DynamicData;
using CYTEREN.Domain.Models.Uci.Module;

namespace CYTEREN.Domain.Services.Uci.Interfaces;

/// <summary>
/// The server modules the user may switch on and off, kept up to date from the server.
/// </summary>
public interface IUciModuleService
{
    IObservable<IChangeSet<UciModule>> Connect();

    /// <summary>
    /// Asks the server to switch the module on or off; false when the request failed. The list
    /// changes when the server reports the new state.
    /// </summary>
    Task<bool> TrySetModuleState(string moduleId, bool isActive);
}
