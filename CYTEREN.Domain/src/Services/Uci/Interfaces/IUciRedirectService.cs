using DynamicData;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Uci.Redirect;

namespace CYTEREN.Domain.Services.Uci.Interfaces;

/// <summary>
/// The redirect settings of the user's numbers and groups, kept up to date from the server. A
/// setting stays the same object while it exists and is updated in place.
/// </summary>
public interface IUciRedirectService
{
    IObservable<IChangeSet<UciRedirectSetting>> Connect();

    /// <summary>
    /// Switches the redirect on or off and keeps its destination.
    /// </summary>
    Task SetRedirectSettingAsync(UciRedirectSetting uciRedirectSetting, bool isEnabled);

    Task SetRedirectSettingAsync(UciRedirectSetting uciRedirectSetting, string destination,
        UciRedirectSettingDestinationType destinationType, string destinationPhoneNumber, UciMailbox? destinationMailbox,
        int timeout, bool isEnabled);
}
