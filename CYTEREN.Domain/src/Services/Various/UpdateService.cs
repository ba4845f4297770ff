/*
 * Turns the events of a SparkleUpdater into one stream of UpdateState values and keeps the newest
 * known update in a second stream. CheckUpdateAsync fills _newestUpdate, which the download,
 * install, reset and skip-version members then read, so a check has to come first. Only one check
 * runs at a time, whether the timer or the user starts it. A version the user chose to skip is
 * still kept as newest, but the automatic check reports it with a suppressed state.
 */
using System.Reactive.Linq;
using System.Reactive.Subjects;
using NetSparkleUpdater;
using NLog;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Models.Various.Update;
using CYTEREN.Domain.Services.Various.Interfaces;

namespace CYTEREN.Domain.Services.Various;

/// <summary>
/// Update check over NetSparkle's SparkleUpdater: reads the appcast feed, announces a newer version,
/// downloads it and starts its installer. While the automatic check is on, the feed is read a few
/// minutes after the start and then once a day.
/// </summary>
public class UpdateService : IUpdateService, IDisposable
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    /// <summary>
    /// The address of the update feed; no file of the program names the real one, so this is a
    /// placeholder to be replaced by the feed's address.
    /// </summary>
    private const string AppCastUrl = "https://updates.example/desktop/appcast.xml";

    private static readonly TimeSpan AutoUpdateCheckDelay = TimeSpan.FromMinutes(2);
    private static readonly TimeSpan AutoUpdateCheckInterval = TimeSpan.FromDays(1);

    private readonly SparkleUpdater _sparkleUpdater;
    private readonly Subject<UpdateState> _updateStateChanged = new();
    /// <summary>
    /// It starts with null, so a subscriber gets the current newest update at once, or null before
    /// any check; UpdateStateChanged sends only the states raised after subscribing.
    /// </summary>
    private readonly BehaviorSubject<AppCastItem?> _newestUpdateChanged = new(null);
    private readonly SemaphoreSlim _checkLock = new(1, 1);
    private IDisposable? _autoUpdateCheckSubscribe;
    private string? _skipVersion;
    private AppCastItem? _newestUpdate;
    /// <summary>
    /// Cleared when a download is started and set on its first progress event, so
    /// DownloadInProgress is raised once per download however many progress events arrive.
    /// </summary>
    private bool _isDownloadInProgressReported;

    public IObservable<UpdateState> UpdateStateChanged => _updateStateChanged.AsObservable();
    public IObservable<AppCastItem?> NewestUpdateChanged => _newestUpdateChanged.AsObservable();

    public UpdateService(bool isAutoUpdateCheckEnabled, string? skipVersion)
    {
        _skipVersion = skipVersion;
        _sparkleUpdater = new SparkleUpdater(AppCastUrl);
        _sparkleUpdater.DownloadStarted += (_, _) => SetUpdateState(UpdateState.DownloadStarted);
        _sparkleUpdater.DownloadMadeProgress += OnDownloadMadeProgress;
        _sparkleUpdater.DownloadFinished += (_, _) => SetUpdateState(UpdateState.DownloadSuccessful);
        _sparkleUpdater.DownloadHadError += (_, _, exception) =>
        {
            Logger.Error(exception);
            SetUpdateState(UpdateState.DownloadError);
        };
        _sparkleUpdater.DownloadCanceled += (_, _) => SetUpdateState(UpdateState.DownloadCanceled);
        // The installer runs now and replaces the program, which has to close for it.
        _sparkleUpdater.CloseApplication += (_, _) => SetUpdateState(UpdateState.UpdateCanceled);

        ToggleAutoUpdateCheck(isAutoUpdateCheckEnabled);
    }

    public async Task CheckUpdateAsync(bool isUserInitiated)
    {
        // WaitAsync(0) does not wait: while another check holds the semaphore, this call returns
        // at once and raises no state, so a timer check and a user check never overlap.
        if (!await _checkLock.WaitAsync(0))
        {
            Logger.Debug("An update check is already running");
            return;
        }

        try
        {
            SetUpdateState(UpdateState.CheckStarted);
            SetUpdateState(UpdateState.CheckInProgress);
            var updateInfo = await _sparkleUpdater.CheckForUpdatesQuietly();
            Logger.Info($"Update check against {_sparkleUpdater.InstalledVersion}: {updateInfo.Status}");

            switch (updateInfo.Status)
            {
                case UpdateStatus.UpdateAvailable:
                    // The first listed update is kept and published; downloads and installs use
                    // it.
                    _newestUpdate = updateInfo.Updates.First();
                    _newestUpdateChanged.OnNext(_newestUpdate);
                    // A check the user started always announces the update, even a skipped
                    // version; an automatic check goes through GetUpdateAvailableState, which
                    // suppresses the skipped one.
                    SetUpdateState(isUserInitiated ? UpdateState.CheckSuccessfulNewestUpdateAvailable : GetUpdateAvailableState());
                    break;
                case UpdateStatus.UpdateNotAvailable:
                    _newestUpdate = null;
                    _newestUpdateChanged.OnNext(null);
                    SetUpdateState(UpdateState.CheckSuccessful);
                    break;
                // Any other status ends as CheckError, and the update found by an earlier check
                // stays in _newestUpdate.
                default:
                    SetUpdateState(UpdateState.CheckError);
                    break;
            }
        }
        catch (Exception exception)
        {
            Logger.Error(exception);
            SetUpdateState(UpdateState.CheckError);
        }
        finally
        {
            // Released in finally, so an exception cannot leave the semaphore taken and turn every
            // later check away.
            _checkLock.Release();
        }
    }

    public async Task DownloadUpdateAsync()
    {
        if (_newestUpdate == null)
        {
            Logger.Warn("No update to download");
            return;
        }

        _isDownloadInProgressReported = false;
        await _sparkleUpdater.InitiateDownload(_newestUpdate);
    }

    public void InstallUpdate()
    {
        try
        {
            // If the installer cannot be started, this is reported as DownloadError, the same
            // state as a failed download.
            _sparkleUpdater.InstallUpdate(_newestUpdate);
        }
        catch (Exception exception)
        {
            Logger.Error(exception);
            SetUpdateState(UpdateState.DownloadError);
        }
    }

    /// <summary>
    /// A known newer version stays announced.
    /// </summary>
    public void ResetUpdateState()
    {
        _sparkleUpdater.CancelFileDownload();
        SetUpdateState(_newestUpdate != null ? GetUpdateAvailableState() : UpdateState.Undefined);
    }

    public void ToggleAutoUpdateCheck(bool isAutoUpdateCheckEnabled)
    {
        // The old subscription is disposed first, so at most one timer lives and enabling twice
        // doesn't double the checks.
        _autoUpdateCheckSubscribe?.Dispose();
        _autoUpdateCheckSubscribe = null;
        Logger.Info($"Automatic update check enabled: {isAutoUpdateCheckEnabled}");

        if (isAutoUpdateCheckEnabled)
        {
            // First tick two minutes after this call, then one a day. Each tick becomes a deferred
            // check, and Concat runs them one after another, so a slow check delays the next one
            // instead of overlapping it. Enabling again restarts the two-minute delay.
            _autoUpdateCheckSubscribe = Observable.Timer(AutoUpdateCheckDelay, AutoUpdateCheckInterval)
                                                  .Select(_ => Observable.FromAsync(() => CheckUpdateAsync(false)))
                                                  .Concat()
                                                  .Subscribe();
        }
    }

    public void SkipAutoUpdateCheckVersion(string? version)
    {
        _skipVersion = version;
    }

    public bool IsAutoUpdateCheckSkipVersionObsolete()
    {
        if (string.IsNullOrEmpty(_skipVersion))
        {
            return false;
        }

        // Obsolete once the installed version has reached the skipped one or a newer update than
        // it is known. With skip 2.1: installed 2.1 gives true; installed 2.0 with newest 2.2
        // gives true; installed 2.0 with newest 2.1 gives false.
        return AppCastReader.CompareVersions(_sparkleUpdater.InstalledVersion, _skipVersion) >= 0
               || (_newestUpdate != null && AppCastReader.CompareVersions(_newestUpdate.Version, _skipVersion) > 0);
    }

    public void Dispose()
    {
        _autoUpdateCheckSubscribe?.Dispose();
        _sparkleUpdater.Dispose();
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// A skipped version is still available, but the automatic check keeps quiet about it.
    /// </summary>
    private UpdateState GetUpdateAvailableState()
    {
        // The versions are compared as plain strings, so only that very version is suppressed and
        // a newer one is announced as usual.
        return _newestUpdate != null && _newestUpdate.Version == _skipVersion
            ? UpdateState.UpdateAvailableAfterCheckSuppress
            : UpdateState.UpdateAvailable;
    }

    private void OnDownloadMadeProgress(object sender, AppCastItem item, long bytesReceived, long totalBytesToReceive)
    {
        if (_isDownloadInProgressReported)
        {
            return;
        }

        _isDownloadInProgressReported = true;
        SetUpdateState(UpdateState.DownloadInProgress);
    }

    private void SetUpdateState(UpdateState updateState)
    {
        Logger.Debug($"Update state: {updateState}");
        // A Subject keeps no current value, so a subscriber that joins later misses the states
        // raised before.
        _updateStateChanged.OnNext(updateState);
    }
}
