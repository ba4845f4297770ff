namespace CYTEREN.Domain.Services.Busylight.Interfaces;

/// <summary>
/// Shows the own state on attached busylights while UseKuandoBusyLight is set.
/// </summary>
public interface IBusyLightService
{
    bool UseKuandoBusyLight { get; set; }
}
