using CYTEREN.Domain.Models.Phone;

namespace CYTEREN.Domain.Services.TAPI.Interfaces;

/// <summary>
/// Offers the user's calls as a TAPI line to other Windows programs: they see the calls with the
/// caller id in the chosen format, and may dial, answer and hang up through it.
/// </summary>
public interface ITapiService
{
    Task SetLogLevelAsync(int logLevel);

    void SetTapiCallerIdFormat(PhoneNumberFormat phoneNumberFormat);
}
