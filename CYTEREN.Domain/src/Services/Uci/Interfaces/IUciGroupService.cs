using DynamicData;
using CYTEREN.Domain.Models.Uci.Group;

namespace CYTEREN.Domain.Services.Uci.Interfaces;

/// <summary>
/// The groups of the user, kept up to date from the server.
/// </summary>
public interface IUciGroupService
{
    /// <summary>
    /// The whole list after each change; replays the last one.
    /// </summary>
    IObservable<List<UciGroupSetting>> UciGroupSettingsChanged { get; }

    IObservable<IChangeSet<UciGroupSetting>> Connect();

    List<UciGroupSetting> GetCachedGroupSettings();

    /// <summary>
    /// The name of a cached group; empty for an unknown id.
    /// </summary>
    string GetCachedGroupNameFromId(string groupId);

    Task ToggleLoggedOnAsync(UciGroupSetting uciGroupSetting, bool isLoggedOn);
}
