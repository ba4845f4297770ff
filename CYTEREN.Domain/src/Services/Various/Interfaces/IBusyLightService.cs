namespace CYTEREN.Domain.Services.Various.Interfaces;

/// <summary>
/// Shows the own state on attached busylights while UseKuandoBusyLight is set.
/// </summary>
public interface IBusyLightService
{
    bool UseKuandoBusyLight { get; set; }
}
