using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.Domain.Models.Uci.Module;

/// <summary>
/// A server module of the user and whether it is switched on.
/// </summary>
public class UciModule
{
    public ModuleInstance ModuleInstance { get; }
    public string Id { get; }
    public string Name { get; }
    public bool IsActive { get; }

    public UciModule(ModuleInstance moduleInstance)
    {
        ModuleInstance = moduleInstance;
        Id = moduleInstance.getInstanceUUID() ?? string.Empty;
        Name = moduleInstance.getInstanceName() ?? string.Empty;
        IsActive = moduleInstance.isActive()?.booleanValue() ?? false;
    }
}
