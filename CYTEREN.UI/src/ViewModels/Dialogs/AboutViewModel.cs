/*
 * Backs the About dialog by loading a licence text file and mirroring the update service's state
 * into bindable properties. The service's newest-update stream fills the name, version and publish
 * date. Its state stream feeds UpdateState, from which the action texts, IsUpdateAvailable,
 * IsUpdateDownloadOngoing and whether CommandNextUpdateAction can run are all derived. Running
 * that command reads the current UpdateState to choose the next service call (check, download or
 * install), and the state changes that call causes come back through the same streams. Cancelling
 * resets the service's update state, and disposing ends the subscriptions and both commands.
 */
using System;
using System.IO;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using NetSparkleUpdater;
using NLog;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.Base;
using CYTEREN.UI.Various;
using CYTEREN.Localization;
using CYTEREN.Utils;
using CYTEREN.Domain.Models.Various.Update;
using SolvaRia.Utils;
using Splat;

namespace CYTEREN.UI.ViewModels.Dialogs
{
    /// <summary>
    /// Bestimmt das Verhalten der About Descktop Ansicht.
    /// </summary>
    public class AboutViewModel : DialogViewModel
    {
        /// <summary>
        /// Injected or resolved through Splat, so it can be null; each use guards against that, and
        /// with no service the update streams stay unsubscribed and UpdateState keeps its default
        /// value.
        /// </summary>
        private readonly IUpdateService _updateService;

        /// <summary>
        /// Ensures the subscriptions and commands are released only on the first Dispose call.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// Subscription handles are kept so that Dispose can stop the streams from updating this
        /// view model after the dialog closes.
        /// </summary>
        private readonly IDisposable _newestUpdateSubscribe;
        private readonly IDisposable _updateStateSubscribe;
        private readonly IDisposable _updateActionDescriptionSubscribe;
        private readonly IDisposable _isUpdateAvailableSubscribe;
        private readonly IDisposable _isUpdateDownloadOngoingSubscribe;

        /// <summary>
        /// Steuert die Lizenzenliste.
        /// </summary>
        [Reactive]
        public string Licences { get; private set; }

        /// <summary>
        /// Steuert den Update Namen.
        /// </summary>
        [Reactive]
        public string UpdateName { get; set; }

        /// <summary>
        /// Steuert die Update Version.
        /// </summary>
        [Reactive]
        public string UpdateVersion { get; set; }

        /// <summary>
        /// Steuert das Update Veröffentlichungsdatum.
        /// </summary>
        [Reactive]
        public DateTime? UpdatePublishDate { get; set; }

        /// <summary>
        /// Steuert die aktuell ausgeführte Update Action.
        /// </summary>
        [Reactive]
        public string CurrentUpdateActionDescription { get; private set; }

        /// <summary>
        /// Steuert die nächste anstehende Update Action.
        /// </summary>
        [Reactive]
        public string NextUpdateActionDescription { get; private set; }        

        /// <summary>
        /// Steuert die Anzeige, ob ein Update verfügbar ist.
        /// </summary>
        [ObservableAsProperty]
        public bool IsUpdateAvailable { get; }

        /// <summary>
        /// Steuert die Anzeige, ob ein aktueller Download läuft.
        /// </summary>
        [ObservableAsProperty]
        public bool IsUpdateDownloadOngoing { get; }

        /// <summary>
        /// Steuert den letzten Status des NetSparkleUpdater.
        /// </summary>
        [ObservableAsProperty]
        public UpdateState UpdateState { get; }

        /// <summary>
        /// Steuert den aktuellen Update Befehl.
        /// </summary>
        public ReactiveCommand<Unit, Unit> CommandNextUpdateAction { get; }

        /// <summary>
        /// Steuert das Überspringen der automatischen Update Suche.
        /// </summary>
        public ReactiveCommand<Unit, Unit> CommandSkipUpdate { get; }
      
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AboutViewModel"/>-Klasse.
        /// </summary>
        public AboutViewModel(IUpdateService updateService = null,
            IScheduler scheduler = null)
        {
            // Falls back to the Splat locator when no service is passed in.
            _updateService = updateService ?? Locator.Current.GetService<IUpdateService>();

            // The path is built from the application's base directory, and the text read from it
            // is handed to a callback that stores it in Licences.
            File.ReadAllTextAsync(CommonUtils.GetBaseDirectoryWithArgument(@"Resources\Licenses.txt"))
                .Await(licences => { Licences = licences; });
            // Each AppCastItem published by the service is copied into the name, version and
            // publish date properties.
            _newestUpdateSubscribe = _updateService?.NewestUpdateChanged
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .Subscribe(SetNewestUpdate);
            // The state is observed on the UI thread by default, and the derived properties
            // below also use their own ObserveOn.
            _updateStateSubscribe = _updateService?.UpdateStateChanged
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .ToPropertyEx(this, x => x.UpdateState);
            // Every UpdateState change rewrites the current and next action texts through
            // SetUpdateActionDescription.
            _updateActionDescriptionSubscribe = this.WhenAnyValue(x => x.UpdateState)
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .Subscribe(SetUpdateActionDescription);
            // Only four states count as "no update". For example,
            // CheckSuccessfulNewestUpdateAvailable yields true and CheckSuccessful yields false,
            // while error and cancel states also yield true because they are not excluded.
            _isUpdateAvailableSubscribe = this.WhenAnyValue(x => x.UpdateState)
                .Select(x => x != UpdateState.Undefined &&
                             x != UpdateState.CheckStarted &&
                             x != UpdateState.CheckInProgress &&
                             x != UpdateState.CheckSuccessful)
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .ToPropertyEx(this, x => x.IsUpdateAvailable);
            // True only for DownloadStarted and DownloadInProgress, so a finished or failed
            // download turns it off again.
            _isUpdateDownloadOngoingSubscribe = this.WhenAnyValue(x => x.UpdateState)
                .Select(x => x == UpdateState.DownloadStarted ||
                             x == UpdateState.DownloadInProgress)
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .ToPropertyEx(this, x => x.IsUpdateDownloadOngoing);
            // The command is disabled only in CheckSuccessful, where the newest version is already
            // installed; in every other state it can be invoked.
            var isNextUpdateActionAvailable = this.WhenAnyValue(x => x.UpdateState)
                .Select(updateState => updateState != UpdateState.CheckSuccessful);
            CommandNextUpdateAction = ReactiveCommand.CreateFromTask(NextUpdateActionAsync, isNextUpdateActionAvailable);
            // Skipping needs no condition, so this command has no can-execute stream.
            CommandSkipUpdate = ReactiveCommand.Create(SkipUpdate);
        }

        /// <inheritdoc/>
        protected override bool CancelEx()
        {
            // Resets the service's state before the base cancel logic runs, so the next opening of
            // the dialog does not show a stale step.
            _updateService?.ResetUpdateState();
            return base.CancelEx();
        }

        #region private Funktionen

        /// <summary>
        /// Some branches set only NextUpdateActionDescription, so CurrentUpdateActionDescription
        /// keeps whatever text an earlier state left, e.g. after CheckSuccessful followed by
        /// CheckStarted.
        /// </summary>
        private void SetUpdateActionDescription(UpdateState updateState)
        {
            switch (updateState)
            {
                case UpdateState.Undefined:
                case UpdateState.CheckStarted:
                case UpdateState.CheckInProgress:
                    NextUpdateActionDescription = LocalizationResource.AboutUpdateSearch;
                    break;
                case UpdateState.CheckSuccessful:
                    CurrentUpdateActionDescription = LocalizationResource.AboutUpdateLatestUpdateInstalled;
                    NextUpdateActionDescription = LocalizationResource.AboutUpdateSearch;
                    break;
                case UpdateState.CheckSuccessfulNewestUpdateAvailable:
                    NextUpdateActionDescription = LocalizationResource.AboutUpdateDownload;
                    break;
                case UpdateState.DownloadStarted:
                case UpdateState.DownloadInProgress:
                    CurrentUpdateActionDescription = LocalizationResource.AboutUpdateDownloadStarted;
                    NextUpdateActionDescription = LocalizationResource.AboutUpdateDownload;
                    break;
                case UpdateState.DownloadSuccessful:
                case UpdateState.InstallationAskForConfirmation:
                    CurrentUpdateActionDescription = LocalizationResource.AboutUpdateDownloadSuccessfully;
                    NextUpdateActionDescription = LocalizationResource.AboutUpdateInstall;
                    break;
                case UpdateState.CheckError:
                case UpdateState.DownloadError:
                case UpdateState.CheckCanceled:
                case UpdateState.DownloadCanceled:
                // Any state not listed above also lands here and blanks both texts.
                default:
                    CurrentUpdateActionDescription = string.Empty;
                    NextUpdateActionDescription = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// A null item clears all three properties, because each null-conditional access yields
        /// null.
        /// </summary>
        private void SetNewestUpdate(AppCastItem appCastItem)
        {
            UpdateName = appCastItem?.AppName;
            UpdateVersion = appCastItem?.Version;
            UpdatePublishDate = appCastItem?.PublicationDate;
        }

        /// <summary>
        /// Maps the current state to one service call. States without a case, such as
        /// CheckInProgress or InstallationAskForConfirmation, make the command finish without doing
        /// anything.
        /// </summary>
        private async Task NextUpdateActionAsync()
        {
            // Without an update service there is no step to run.
            if (_updateService == null) return;
            switch (UpdateState)
            {
                case UpdateState.Undefined:
                case UpdateState.CheckStarted:
                    await _updateService.CheckUpdateAsync(true);
                    break;
                case UpdateState.CheckSuccessfulNewestUpdateAvailable:
                    await _updateService.DownloadUpdateAsync();
                    break;
                case UpdateState.DownloadSuccessful:
                    // Installing is a synchronous call, unlike checking and downloading, which are
                    // awaited.
                    _updateService.InstallUpdate();
                    break;
            }
        }

        /// <summary>
        /// Records the shown version both in the service and in the persisted settings;
        /// UpdateVersion is null if no update item has arrived yet.
        /// </summary>
        private void SkipUpdate()
        {
            _updateService?.SkipAutoUpdateCheckVersion(UpdateVersion);
            SettingsManager.Settings.AutoUpdateCheckSkipVersion = UpdateVersion;
        }

        #endregion

        #region Dispose

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // The subscriptions are released first and the commands after them; each uses
                    // a null-conditional call because the subscriptions are null when there is no
                    // service.
                    _newestUpdateSubscribe?.Dispose();
                    _updateStateSubscribe?.Dispose();
                    _updateActionDescriptionSubscribe?.Dispose();
                    _isUpdateAvailableSubscribe?.Dispose();
                    _isUpdateDownloadOngoingSubscribe?.Dispose();
                    CommandNextUpdateAction?.Dispose();
                    CommandSkipUpdate?.Dispose();
                }

                _disposed = true;
            }

            // The base class is called on every Dispose, including repeated calls and
            // finalizer-style calls with disposing false.
            base.Dispose(disposing);
        }

        #endregion
    }
}
