namespace CYTEREN.Domain.Services.Uci.Interfaces;

/// <summary>
/// The server's system service: its global line configuration, which it hands on as
/// UciGlobalLineConfigurationEvent at each login and change.
/// </summary>
public interface IUciServicesService
{
}
