using System;
using DynamicData.Binding;
using CYTEREN.Domain.Models.Uci.Module;

namespace CYTEREN.UI.Models.Proxies;

/// <summary>
/// Read-only view over one server module. The service replaces the module when its state changes,
/// so the values read straight through.
/// </summary>
public class UciModuleProxy : AbstractNotifyPropertyChanged, IDisposable
{
    public UciModule UciModule { get; }

    public string Id => UciModule.Id;

    public string Name => UciModule.Name;

    public bool IsActive => UciModule.IsActive;

    public UciModuleProxy(UciModule uciModule)
    {
        UciModule = uciModule;
    }

    public void Dispose()
    {
    }
}
