using CYTEREN.Domain.Models.Phone;

namespace CYTEREN.Domain.Services.Uci.Interfaces;

/// <summary>
/// The user's FMC phones (mobile numbers that ring along with the user's calls).
/// </summary>
public interface IUciFmcPhoneService
{
    /// <summary>
    /// The FMC phones; with reload true they are read from the server, otherwise the last known
    /// ones are returned. Empty when they could not be read.
    /// </summary>
    Task<List<UciFmcPhone>> GetFmcPhonesAsync(bool reload);

    Task SaveFmcPhoneAsync(UciFmcPhone uciFmcPhone);

    Task DeleteFmcPhoneAsync(UciFmcPhone uciFmcPhone);
}
