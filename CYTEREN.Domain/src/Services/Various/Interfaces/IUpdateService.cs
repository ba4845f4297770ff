using NetSparkleUpdater;
using CYTEREN.Domain.Models.Various.Update;

namespace CYTEREN.Domain.Services.Various.Interfaces;

/// <summary>
/// Looks for a newer version of the program in the update feed, downloads it and starts its
/// installer; checks by itself while the automatic update check is on.
/// </summary>
public interface IUpdateService
{
    /// <summary>
    /// The steps of the check, the download and the installation as they happen; no replay.
    /// </summary>
    IObservable<UpdateState> UpdateStateChanged { get; }

    /// <summary>
    /// The newest update that the last check found, null when there is none.
    /// </summary>
    IObservable<AppCastItem?> NewestUpdateChanged { get; }

    /// <summary>
    /// A check that the user started reports a newer version even when it is skipped.
    /// </summary>
    Task CheckUpdateAsync(bool isUserInitiated);

    Task DownloadUpdateAsync();

    /// <summary>
    /// Starts the installer of the downloaded update; the program is then to be closed.
    /// </summary>
    void InstallUpdate();

    /// <summary>
    /// Ends a download and goes back to the state before any check.
    /// </summary>
    void ResetUpdateState();

    void ToggleAutoUpdateCheck(bool isAutoUpdateCheckEnabled);

    /// <summary>
    /// The automatic check does not announce this version.
    /// </summary>
    void SkipAutoUpdateCheckVersion(string? version);

    /// <summary>
    /// True when the skipped version is installed or a newer one is out.
    /// </summary>
    bool IsAutoUpdateCheckSkipVersionObsolete();
}
