/*
 * Main window view model that owns the window's saved bounds and state, the workspace list, the
 * child panels and the application's startup and shutdown. The constructor resolves any service
 * not passed in through Splat, builds the child view models and subscribes to service streams,
 * mostly observed on the given scheduler or the main thread scheduler. The view drives the rest
 * through the commands: InitializedCommand must run once the window handle exists, because it
 * fixes the window bounds, hooks the window procedure for command line messages and registers hot
 * keys. ClosingCommand runs the shutdown sequence, and Dispose releases every subscription,
 * command and child view model.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using DynamicData;
using DynamicData.Binding;
using NLog;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using SolvaRia.Utils.Utils;
using Splat;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Models.Various;
using CYTEREN.Domain.Models.Various.ChatStatus;
using CYTEREN.Domain.Models.Various.Update;
using CYTEREN.Domain.Services.Phone;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Annotations;
using CYTEREN.UI.Helper;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Services;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs;
using CYTEREN.UI.ViewModels.Dialogs.Base;
using CYTEREN.UI.ViewModels.Dialogs.Messages;
using CYTEREN.UI.ViewModels.Dialogs.SendFax;
using CYTEREN.UI.ViewModels.Dialogs.Settings;
using CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup;
using CYTEREN.UI.ViewModels.FocusArea;
using CYTEREN.UI.ViewModels.Workspace;
using CYTEREN.UI.Various;
using CYTEREN.UI.Views.Dialogs;
using CYTEREN.UI.Views.Dialogs.Base;
using CYTEREN.Utils;
using CYTEREN.Utils.CommandLine;
using Point = System.Drawing.Point;
using Size = System.Windows.Size;

namespace CYTEREN.UI.ViewModels
{
    public partial class MainViewModel : DialogViewModel
    {
        #region Services

        /// <summary>
        /// Each service field is either the constructor argument or, when that is null, the
        /// instance resolved from Locator.Current.
        /// </summary>
        private readonly IUciConnectionService _uciConnectionService;
        private readonly IFaxQueueService _faxQueueService;
        private readonly IHotKeyService _hotKeyService;
        private readonly IWebViewService _webViewService;
        private readonly IWorkspaceService _workspaceService;
        private readonly IChatStatusPresetsService _chatStatusPresetsService;
        private readonly INotificationService _notificationService;
        private readonly IPhoneService _phoneService;
        private readonly INeonService _neonService;
        private readonly IDialogService _dialogService;
        private readonly IImProviderService _imProviderService;
        private readonly IUpdateService _updateService;

        #endregion
        #region Fields

        /// <summary>
        /// Guards Dispose so the subscriptions and children are released only once.
        /// </summary>
        private bool _disposed;

        private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();

        /// <summary>
        /// Subscription handles kept only so Dispose can end them; some stay null when the matching
        /// service is null.
        /// </summary>
        private readonly IDisposable _workspacesSubscribe;
        private readonly IDisposable _uciConnectedChangedSubscribe;
        private readonly IDisposable _openSendFaxDialogSubscribe;
        private readonly IDisposable _selectedWorkspaceSubscribe;
        private readonly IDisposable _notificationCounterSubscribe;
        private readonly IDisposable _updateStateSubscribe;
        private readonly IDisposable _resetNotificationCounterSubscribe;

        /// <summary>
        /// Sorted by Position and filled by the workspace pipeline set up in the constructor; it
        /// stays null if no workspace service is available.
        /// </summary>
        private readonly ReadOnlyObservableCollection<WorkspaceViewModel> _workspaces;

        /// <summary>
        /// Set from the StartMinimized setting at the end of Initialized; while true, the next
        /// WindowState change is replaced by the saved state.
        /// </summary>
        private bool _needStateReset;

        /// <summary>
        /// False until Initialized has run, so connection changes before that do not touch the hot
        /// keys.
        /// </summary>
        private bool _initialized;

        /// <summary>
        /// The send fax dialog currently open for the queue; a null queued fax cleans it up and
        /// clears this.
        /// </summary>
        private SendFaxViewModel? _sendFaxInstance;

        #endregion

        #region Properties
        /// <summary>
        /// Bound window state; an unchanged value raises no notification.
        /// </summary>
        public WindowState WindowState
        {
            get => _windowState;
            set
            {
                if (_windowState == value)
                {
                    return;
                }
                // With start minimized, SetWindowPosition sets Minimized before this flag is set.
                // Example: saved state Maximized; when the user restores the window the view
                // reports Normal, but this branch stores Maximized instead, then clears the flag
                // so later changes pass through.
                if (_needStateReset)
                {
                    // A saved Minimized state is turned into Normal so the first restore never
                    // lands back in Minimized.
                    _windowState = SettingsManager.Settings.WindowState == WindowState.Minimized ? WindowState.Normal : SettingsManager.Settings.WindowState;
                    _needStateReset = false;
                }
                else
                {
                    _windowState = value;
                }
                this.RaisePropertyChanged();
            }
        }
        /// <summary>
        /// The window bounds read and write the settings object directly, so every move or resize
        /// made through the binding lands in the settings.
        /// </summary>
        public double Top
        {
            get => SettingsManager.Settings.Top;
            set
            {
                _logger.Trace($"Set top window position to {value}.");
                SettingsManager.Settings.Top = value;
                this.RaisePropertyChanged();
            }
        }
        public double Left
        {
            get => SettingsManager.Settings.Left;
            set
            {
                _logger.Trace($"Set left window position to {value}.");
                SettingsManager.Settings.Left = value;
                this.RaisePropertyChanged();
            }
        }
        public double Width
        {
            get => SettingsManager.Settings.Width;
            set
            {
                _logger.Trace($"Set width window size to {value}.");
                SettingsManager.Settings.Width = value;
                this.RaisePropertyChanged();
            }
        }
        public double Height
        {
            get => SettingsManager.Settings.Height;
            set
            {
                _logger.Trace($"Set height window size to {value}.");
                SettingsManager.Settings.Height = value;
                this.RaisePropertyChanged();
            }
        }
        [Reactive]
        public OwnPresenceViewModel OwnPresenceViewModel { get; private set; }
        [Reactive]
        public WorkspaceViewModel SelectedWorkspace { get; set; }
        /// <summary>
        /// True unless the default Meetings workspace is the selected one; set in the selected
        /// workspace subscription.
        /// </summary>
        [Reactive]
        public bool LoadNeonViewGlobalRequired { get; private set; }
        [Reactive]
        public bool IsUpdateAvailable { get; private set; }
        [Reactive]
        public bool IsFocusAreaPopupOpen { get; set; }
        /// <summary>
        /// Stays false until the shutdown sequence in Closing has finished; once true, Closing no
        /// longer cancels the close.
        /// </summary>
        [Reactive]
        public bool CanClose { get; private set; }
        private WindowState _windowState;

        /// <summary>
        /// Fed by the notification counter stream through ToPropertyEx in the constructor.
        /// </summary>
        [ObservableAsProperty]
        public int NotificationCounter { get; }
        public ReadOnlyObservableCollection<WorkspaceViewModel> Workspaces => _workspaces;
        /// <summary>
        /// Screen DPI supplied by the view; compared with the saved DPI in ValidateWindowPosition
        /// and saved on shutdown.
        /// </summary>
        public double Dpi { get; set; }
        /// <summary>
        /// Normal window bounds supplied by the view; copied back into the settings when the app
        /// closes while minimized.
        /// </summary>
        public Rect RestoreBounds { get; set; }
        public readonly Uri ImageUriLogo = ImageManager.GetImageUri("common", "logo.svg", false);
        public QuickSearchViewModel QuickSearchViewModel { get; private set; }
        public QuickCallManagerViewModel QuickCallManagerViewModel { get; private set; }
        public FocusAreaViewModel FocusAreaViewModel { get; private set; }

        #endregion

        public ReactiveCommand<HwndSource, Unit> InitializedCommand { get; }
        public ReactiveCommand<IDialogView, Unit> WindowStateChangedCommand { get; }
        public ReactiveCommand<CancelEventArgs, Unit> ClosingCommand { get; }
        public ReactiveCommand<Unit, Unit> CreateWorkspaceCommand { get; }
        public ReactiveCommand<string, Unit> EditWorkspaceCommand { get; }
        public ReactiveCommand<WorkspaceViewModel, Unit> DeleteWorkspaceCommand { get; }
        public ReactiveCommand<WorkspaceViewModel, Unit> CommandWorkspaceMovePositionUp { get; }
        public ReactiveCommand<WorkspaceViewModel, Unit> CommandWorkspaceMovePositionDown { get; }
        public ReactiveCommand<WorkspaceViewModel, Unit> CommandSetSelectedWorkspace { get; }
        public ReactiveCommand<Unit, Unit> CommandOpenSettingsDialog { get; }
        public ReactiveCommand<Unit, Unit> CommandOpenHelpAreaLink { get; }
        public ReactiveCommand<Unit, Unit> CommandOpenCreateSupportPackageDialog { get; }
        public ReactiveCommand<Unit, Unit> CommandOpenAboutDialog { get; }

        /// <summary>
        /// Every dependency is optional; a null argument falls back to the Splat locator, and a
        /// null scheduler falls back to the main thread scheduler in each pipeline below.
        /// </summary>
        public MainViewModel(IUciConnectionService uciConnectionService = null,
                             IFaxQueueService faxQueueService = null,
                             IHotKeyService hotKeyService = null,
                             IWebViewService webViewService = null,
                             IWorkspaceService workspaceService = null,
                             IChatStatusPresetsService chatStatusPresetsService = null,
                             INotificationService notificationService = null,
                             IDialogService dialogService = null,
                             IUciUserStateService uciUserStateService = null,
                             IUciCallService uciCallService = null,
                             IUciPhoneService uciPhoneService = null,
                             IUciRedirectService uciRedirectService = null,
                             ISearchService searchService = null,
                             IPhoneService phoneService = null,
                             INeonService neonService = null,
                             IPhoneNumberConverterService phoneNumberConverterService = null,
                             ICallListService callListService = null,
                             IImProviderService imProviderService = null,
                             IUpdateService updateService = null,
                             IScheduler scheduler = null)
        {
            _uciConnectionService = uciConnectionService ?? Locator.Current.GetService<IUciConnectionService>();
            _faxQueueService = faxQueueService ?? Locator.Current.GetService<IFaxQueueService>();
            _hotKeyService = hotKeyService ?? Locator.Current.GetService<IHotKeyService>();
            _webViewService = webViewService ?? Locator.Current.GetService<IWebViewService>();
            _workspaceService = workspaceService ?? Locator.Current.GetService<IWorkspaceService>();
            _chatStatusPresetsService = chatStatusPresetsService ?? Locator.Current.GetService<IChatStatusPresetsService>();
            _notificationService = notificationService ?? Locator.Current.GetService<INotificationService>();
            _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>();
            _neonService = neonService ?? Locator.Current.GetService<INeonService>();
            _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>();
            _imProviderService = imProviderService ?? Locator.Current.GetService<IImProviderService>();
            _updateService = updateService ?? Locator.Current.GetService<IUpdateService>();
            // The user state service is only needed here, so it is resolved into the parameter
            // rather than a field.
            uciUserStateService ??= Locator.Current.GetService<IUciUserStateService>();

            QuickSearchViewModel = new QuickSearchViewModel(searchService, _phoneService, phoneNumberConverterService, callListService, scheduler);
            QuickCallManagerViewModel = new QuickCallManagerViewModel(_phoneService, _dialogService, scheduler);
            FocusAreaViewModel = new FocusAreaViewModel(this, _uciConnectionService, uciUserStateService, uciPhoneService, uciRedirectService, _notificationService, _dialogService, scheduler);

            // The own presence panel needs the current user state, so it is created only once that
            // asynchronous call completes; until then OwnPresenceViewModel is null and bindings
            // see null.
            uciUserStateService.GetOwnUserStateAsync().Await(
                    uciUserState =>
                    {
                        OwnPresenceViewModel = new OwnPresenceViewModel(uciUserState, uciCallService, uciRedirectService, scheduler);
                        return;
                    },
                    scheduler ?? RxApp.MainThreadScheduler);

            // AutoRefresh re-emits an item when its Position changes, so the Sort reorders the
            // bound list after a move; DisposeMany disposes workspace view models when they leave
            // the source.
            _workspacesSubscribe = _workspaceService?.Connect()
                           .AutoRefresh(x => x.Position)
                           .Sort(SortExpressionComparer<WorkspaceViewModel>.Ascending(x => x.Position))
                           .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                           .Bind(out _workspaces)
                           .DisposeMany()
                           .Subscribe();

            // On the UI thread: the hot keys registered there call back on it (clipboard dialing).
            _uciConnectedChangedSubscribe = _uciConnectionService.IsUciConnectedChanged
                                                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                                .Subscribe(OnUciConnectedChanged);
            // No ObserveOn here, so OpenSendFaxDialog runs on whichever thread the fax queue
            // raises the change on.
            _openSendFaxDialogSubscribe = _faxQueueService?.NextQueuedFaxToSendChanged.Subscribe(OpenSendFaxDialog);
            _selectedWorkspaceSubscribe = _workspaceService?
                               .SelectedWorkspaceChanged
                               .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                               .Subscribe(
                                   selectedWorkspace =>
                                   {
                                       // Computed from the service at the time of the change,
                                       // before SelectedWorkspace is updated.
                                       LoadNeonViewGlobalRequired = !_workspaceService.IsDefaultWorkspaceSelected(DefaultWorkspace.Meetings);
                                       SelectedWorkspace = selectedWorkspace;
                                   });

            _notificationCounterSubscribe = _notificationService?
                                     .NotificationCounterChanged
                                     .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                     .ToPropertyEx(this, x => x.NotificationCounter);

            _updateStateSubscribe = _updateService?
                           .UpdateStateChanged
                           .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                           .Subscribe(OnUpdateStateChanged);

            // WhenAnyValue also emits the current value on subscription, so the counter is reset
            // once at construction and again on every open or close of the focus area popup.
            _resetNotificationCounterSubscribe = this.WhenAnyValue(x => x.IsFocusAreaPopupOpen)
                                                     .Subscribe(_ => ResetNotificationCounter());

            InitializedCommand = ReactiveCommand.Create<HwndSource>(Initialized);
            WindowStateChangedCommand = ReactiveCommand.Create<IDialogView>(WindowStateChanged);
            ClosingCommand = ReactiveCommand.CreateFromTask<CancelEventArgs>(Closing);
            CreateWorkspaceCommand = ReactiveCommand.CreateFromTask(CreateWorkspaceAsync);
            EditWorkspaceCommand = ReactiveCommand.CreateFromTask<string>(EditWorkspaceAsync);
            DeleteWorkspaceCommand = ReactiveCommand.CreateFromTask<WorkspaceViewModel>(DeleteWorkspaceAsync);
            CommandWorkspaceMovePositionUp = ReactiveCommand.Create<WorkspaceViewModel>(WorkspaceMovePositionUp);
            CommandWorkspaceMovePositionDown = ReactiveCommand.Create<WorkspaceViewModel>(WorkspaceMovePositionDown);
            CommandSetSelectedWorkspace = ReactiveCommand.Create<WorkspaceViewModel>(SetSelectedWorkspace);
            // The casts pick the Func<Task> overload of CreateFromTask for these method groups.
            CommandOpenSettingsDialog = ReactiveCommand.CreateFromTask((Func<Task>)OpenSettingsDialogAsync);
            CommandOpenHelpAreaLink = ReactiveCommand.Create(OpenHelpAreaLink);
            CommandOpenCreateSupportPackageDialog = ReactiveCommand.CreateFromTask((Func<Task>)OpenCreateSupportPackageDialogAsync);
            CommandOpenAboutDialog = ReactiveCommand.CreateFromTask((Func<Task>)OpenAboutDialogAsync);
        }

        /// <summary>
        /// Can be called from any thread; the change is marshalled through DispatcherHelper.
        /// </summary>
        public void CloseFocusAreaPopup()
        {
            DispatcherHelper.Invoke(() => IsFocusAreaPopupOpen = false);
        }

        /// <summary>
        /// A null queued fax means nothing is queued: the open dialog is cleaned up and forgotten.
        /// Otherwise a new dialog replaces the reference, and when the fax already carries a number
        /// it is sent at once without waiting for user input.
        /// </summary>
        private async void OpenSendFaxDialog(QueuedFax queuedFax)
        {
            if (queuedFax is null)
            {
                _sendFaxInstance?.CleanUpDialog();
                _sendFaxInstance = null;
                return;
            }

            _sendFaxInstance = new SendFaxViewModel(queuedFax);
            _dialogService.TryOpen(_sendFaxInstance);
            if (!string.IsNullOrEmpty(queuedFax.FaxNumber))
            {
                await _sendFaxInstance.SendAsync();
            }
        }

        /// <summary>
        /// Both available states show the update hint; a canceled update closes the main window,
        /// which goes through ClosingCommand; any other state hides the hint.
        /// </summary>
        private void OnUpdateStateChanged(UpdateState updateState)
        {
            switch (updateState)
            {
                case UpdateState.UpdateAvailable:
                case UpdateState.UpdateAvailableAfterCheckSuppress:
                    IsUpdateAvailable = true;
                    break;
                case UpdateState.UpdateCanceled:
                    WindowHelper.MainWindow?.Close();
                    break;
                default:
                    IsUpdateAvailable = false;
                    break;
            }
        }

        /// <summary>
        /// Must run after the window handle exists, since it hooks the window procedure and
        /// registers hot keys against the window.
        /// </summary>
        private void Initialized(HwndSource hwndSource)
        {
            var overrideWindowState = false;

            // An invalid position sets overrideWindowState to true, which
            // is passed on so the default window state is used along with
            // the default size. The location computed by the check is kept.
            if (!ValidateWindowPosition(out var windowLocation, out var windowSize))
            {
                overrideWindowState = true;
                ResetWindowPosition(ref windowSize);
            }

            // Assigning the bounds here writes them back into the settings through the position
            // properties.
            SetWindowPosition(windowLocation, windowSize, overrideWindowState);
            AddHWndHook(hwndSource);

            // Registered here with the current soft phone setting, or false without a connection
            // service; later connection changes re-register them in OnUciConnectedChanged.
            _hotKeyService.RegisterHotkeys(_uciConnectionService?.SoftPhoneEnabled ?? false);
            // Set only after SetWindowPosition, so that the Minimized state chosen there is stored
            // directly and only the next change is redirected.
            _needStateReset = SettingsManager.Settings.StartMinimized;
            _initialized = true;
        }

        /// <summary>
        /// The hot keys follow the connection: they are dropped when it is lost and registered
        /// again, with the soft phone setting of the new session, when it is back. Until the window
        /// is initialized, Initialized registers them.
        /// </summary>
        private void OnUciConnectedChanged(bool isUciConnected)
        {
            _logger.Info($"UCI connected: {isUciConnected}");
            // Before Initialized, the window is not ready and Initialized registers the hot keys
            // itself.
            if (!_initialized)
            {
                return;
            }

            // Always unregistered first, so a reconnect never registers the same hot keys twice.
            _hotKeyService.UnregisterHotKeys();
            if (isUciConnected)
            {
                _hotKeyService.RegisterHotkeys(_uciConnectionService.SoftPhoneEnabled);
            }
        }

        /// <summary>
        /// Mirrors the view's state into WindowState; with tray mode on, minimizing hides the
        /// window instead of leaving it in the taskbar.
        /// </summary>
        private void WindowStateChanged(IDialogView dialogView)
        {
            var windowState = dialogView.WindowState;
            WindowState = windowState;
            if (SettingsManager.Settings.MinimizeToTrayIcon
            && windowState == WindowState.Minimized)
            {
                dialogView.Hide();
            }
        }

        /// <summary>
        /// Two stages: a confirmation check, then shutdown. Without the SuppressCloseMessage
        /// setting, a connected session asks the user; any answer other than the primary button
        /// leaves the close cancelled. With no connection, or after confirmation, the shutdown
        /// runs: bounds reset if minimized, hot keys dropped, settings saved, logout awaited. The
        /// close is still cancelled in that pass; CanClose turns true at the end, and a later
        /// Closing call then passes without cancelling.
        /// </summary>
        private async Task Closing(CancelEventArgs e)
        {
            if (!SettingsManager.Settings.SuppressCloseMessage
             && CanClose == false)
            {
                e.Cancel = true;
                // Only a registered connection asks for confirmation; a disconnected client goes
                // straight to shutdown.
                var checkResult = IsUciConnected();
                if (checkResult)
                {
                    checkResult = await CloseRequest();
                }

                // Here true means the user chose to keep the window open.
                if (checkResult)
                {
                    return;
                }
            }

            if (CanClose == false)
            {
                e.Cancel = true;
                // While minimized, the settings-backed bounds are replaced by the normal window
                // bounds before they are saved.
                if (WindowState == WindowState.Minimized)
                {
                    ResetBounds();
                }

                UnregisterHotKeys();
                SaveSettings();
                await TryLogoutAsync();

                CanClose = true;
            }
        }

        /// <summary>
        /// Only the Registered state counts as connected; every other state, including connecting
        /// ones, is treated as disconnected.
        /// </summary>
        private bool IsUciConnected()
        {
            return _uciConnectionService.ConnectionState == UciConnectionState.Registered;
        }

        private async Task CreateWorkspaceAsync()
        {
            // An empty id makes the setup dialog work on a new workspace.
            var workspaceSetupViewModel = new WorkspaceSetupViewModel(string.Empty, _workspaceService);
            TrackingUtils.TrackEvent(TrackedEvent.OpenWorkspaceSetupNew);
            await OpenWorkspaceSetupDialog(workspaceSetupViewModel);
        }

        private async Task EditWorkspaceAsync(string workspaceId)
        {
            // A null id from the command parameter edits the currently selected workspace.
            workspaceId ??= SelectedWorkspace.Id;
            var workspaceSetupViewModel = new WorkspaceSetupViewModel(workspaceId, _workspaceService);
            TrackingUtils.TrackEvent(TrackedEvent.OpenWorkspaceSetupEdit);
            await OpenWorkspaceSetupDialog(workspaceSetupViewModel);
        }

        private async Task DeleteWorkspaceAsync(WorkspaceViewModel workspaceViewModel)
        {
            // The workspace title is inserted into the localized confirmation text.
            var windowTitle = string.Format(LocalizationResource.DeleteWorkspaceMessage, workspaceViewModel.Title);
            var messageTitle = LocalizationResource.CommonDelete;
            var messageViewModel = new MessageViewModel(windowTitle, string.Empty, messageTitle);
            var result = await _dialogService.OpenDialogAsync(messageViewModel);
            // Tracked whenever the dialog closes, whether or not the user confirmed the deletion.
            TrackingUtils.TrackEvent(TrackedEvent.DeleteWorkspace);
            // Only the primary button deletes; any other result leaves the workspace in place.
            if (result == Models.Dialogs.DialogResult.Primary)
            {
                _workspaceService.DeleteWorkspace(workspaceViewModel);
            }
        }

        /// <summary>
        /// Only asks the service to change Position; the bound list reorders through the
        /// AutoRefresh and Sort pipeline.
        /// </summary>
        private void WorkspaceMovePositionUp(WorkspaceViewModel workspaceViewModel)
        {
            _workspaceService.MovePosition(workspaceViewModel, WorkspaceMoveDirection.Up);
        }

        private void WorkspaceMovePositionDown(WorkspaceViewModel workspaceViewModel)
        {
            _workspaceService.MovePosition(workspaceViewModel, WorkspaceMoveDirection.Down);
        }

        private void SetSelectedWorkspace(WorkspaceViewModel workspaceViewModel)
        {
            _workspaceService.SetSelectedWorkspace(workspaceViewModel);
        }

        private async Task OpenSettingsDialogAsync()
        {
            await _dialogService.OpenDialogAsync<SettingsViewModel>();
        }

        private void OpenHelpAreaLink()
        {
            ProcessUtils.OpenUrl("https://knowledge.helpdesk.example/pages/viewpage.action?pageId=124649800");
        }

        private async Task OpenCreateSupportPackageDialogAsync()
        {
            await _dialogService.OpenDialogAsync<CreateSupportPackageViewModel>();
        }

        private async Task OpenAboutDialogAsync()
        {
            await _dialogService.OpenDialogAsync<AboutViewModel>();
        }

        /// <summary>
        /// Runs on every change of IsFocusAreaPopupOpen, opening or closing.
        /// </summary>
        private void ResetNotificationCounter()
        {
            _notificationService.ResetNotificationCounter();
        }

        /// <summary>
        /// Returns the saved bounds adjusted to the current screen, and false when no positive
        /// width or height is left. When screen and saved DPI differ, the window is moved to the
        /// offset and scaled. Example: saved DPI 96, screen 144, ratio 1.5, offset 75; location
        /// becomes (75,75) and 800x600 becomes 1200x900.
        /// </summary>
        private bool ValidateWindowPosition(out Point windowLocation, out Size windowSize)
        {
            var screenDpi = Dpi;
            var settingsDpi = SettingsManager.Settings.Dpi;
            var isValid = true;

            // A saved DPI of zero is read as 96 so the ratio never divides by zero.
            if (settingsDpi == 0)
            {
                settingsDpi = 96;
            }

            var dpiRatio = screenDpi / settingsDpi;

            // A margin of 50 units at equal DPI, scaled with the ratio.
            var offset = 50 * dpiRatio;

            windowLocation = new Point((int)SettingsManager.Settings.Left, (int)SettingsManager.Settings.Top);
            windowSize = new Size(SettingsManager.Settings.Width, SettingsManager.Settings.Height);

            _logger.Info($"Location {windowLocation} and size {windowSize} before check.");

            if (Math.Abs(screenDpi - settingsDpi) > 0)
            {
                windowLocation = new Point((int)offset, (int)offset);
                windowSize = new Size(windowSize.Width * dpiRatio, windowSize.Height * dpiRatio);
            }

            // Uses the screen that contains the location, or the nearest one for a location off
            // every screen.
            var workingArea = System.Windows.Forms.Screen.FromPoint(windowLocation).WorkingArea;

            // A location outside that screen's working area is moved to its top left corner plus
            // the offset.
            if (!workingArea.Contains(windowLocation))
            {
                windowLocation = new Point((int)(workingArea.Left + offset), (int)(workingArea.Top + offset));
            }

            // A window running past the right edge is narrowed to end one offset before it.
            // Example: right edge 1920, X 1500, offset 50, width 600; 2100 exceeds 1920, so width
            // becomes 370. With X 1900 the result is -30, which marks the bounds invalid and
            // leaves the width unchanged.
            if (windowLocation.X + windowSize.Width > workingArea.Right)
            {
                var test = workingArea.Right - windowLocation.X - offset;
                if (test <= 0)
                {
                    _logger.Info($"Width({test}) is invalid.");
                    isValid = false;
                }
                else
                {
                    windowSize.Width = test;
                }
            }

            // Same rule for the bottom edge and the height.
            if (windowLocation.Y + windowSize.Height > workingArea.Bottom)
            {
                var test = workingArea.Bottom - windowLocation.Y - offset;
                if (test <= 0)
                {
                    _logger.Info($"Height({test}) is invalid.");
                    isValid = false;
                }
                else
                {
                    windowSize.Height = test;
                }
            }

            _logger.Info($"Location {windowLocation} and size {windowSize} after check.");
            return isValid;
        }

        /// <summary>
        /// Only the size is reset to the defaults; the location from ValidateWindowPosition is
        /// kept.
        /// </summary>
        private void ResetWindowPosition(ref Size windowSize)
        {
            windowSize.Width = Models.Settings.DefaultWidth;
            windowSize.Height = Models.Settings.DefaultHeight;
        }

        /// <summary>
        /// Start minimized wins over everything; otherwise invalid bounds use the default window
        /// state, and valid ones the saved state.
        /// </summary>
        private void SetWindowPosition(Point windowLocation, Size windowSize, bool overrideWindowState)
        {
            Left = windowLocation.X;
            Top = windowLocation.Y;
            Width = windowSize.Width;
            Height = windowSize.Height;

            WindowState = SettingsManager.Settings.StartMinimized
                ? WindowState.Minimized
                : overrideWindowState
                    ? Models.Settings.DefaultWindowState
                    : SettingsManager.Settings.WindowState;
        }

        /// <summary>
        /// A null source is skipped; an error while adding the hook is logged and startup continues
        /// without it.
        /// </summary>
        private void AddHWndHook(HwndSource hWndSource)
        {
            try
            {
                hWndSource?.AddHook(HandleCommandLineArgs);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Window procedure hook: it first lets PreventMouseWheelCrash swallow a message, then
        /// tries to read command line arguments carried by the message. Messages that carry none
        /// return zero without being handled, so normal processing goes on; handled arguments
        /// return 1.
        /// </summary>
        private IntPtr HandleCommandLineArgs(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam,
            ref bool handled)
        {
            PreventMouseWheelCrash(msg, lParam, ref handled);
            if (handled)
            {
                return IntPtr.Zero;
            }

            var args = CommandLineArgsUtils.CreateCommandLineArgs(msg, lParam);
            if (args is null)
            {
                return IntPtr.Zero;
            }

            if (!HandleCommandLineArgs(args))
            {
                return IntPtr.Zero;
            }

            handled = true;
            return new IntPtr(1);
        }

        /// <summary>
        /// Acts only on message 0x84. On a 64-bit process ToInt32 throws OverflowException when
        /// lParam does not fit in 32 bits; such a message is then marked handled so no further
        /// handler processes it.
        /// </summary>
        private void PreventMouseWheelCrash(int msg, IntPtr lParam, ref bool handled)
        {
            if (msg != 0x84)
            {
                return;
            }

            try
            {
                lParam.ToInt32();
            }
            catch (OverflowException)
            {
                handled = true;
            }
        }

        /// <summary>
        /// Dispatches by runtime type; the first matching case wins, so a type deriving from
        /// another listed type goes to whichever case comes first. Types not listed are ignored but
        /// still reported as handled.
        /// </summary>
        private bool HandleCommandLineArgs(CommandLineArgs args)
        {
            switch (args)
            {
                case FaxCommandLineArgs faxArgs:
                    HandleFaxArgs(faxArgs);
                    break;
                case FaxPrinterCommandLineArgs faxPrinterArgs:
                    HandleFaxPrinterArgs(faxPrinterArgs);
                    break;
                case SerialFaxCommandLineArgs serialFaxArgs:
                    HandleSerialFaxArgs(serialFaxArgs);
                    break;
                case CommonCommandLineArgs commonArgs:
                    HandleCommonArgs(commonArgs);
                    break;
            }

            return true;
        }

        private void HandleFaxArgs(FaxCommandLineArgs faxArgs)
        {
            _faxQueueService.Enqueue(faxArgs.FaxNumber, faxArgs.PdfFiles, faxArgs.DeletePdfAfterSent);
        }

        private void HandleFaxPrinterArgs(FaxPrinterCommandLineArgs faxPrinterArgs)
        {
            // Queued from the printer's text file and PDF, always deleting the PDF after sending.
            _faxQueueService.Enqueue(faxPrinterArgs.TextFile, faxPrinterArgs.PdfFile, true);
        }

        private void HandleSerialFaxArgs(SerialFaxCommandLineArgs serialFaxArgs)
        {
            // Serial faxes pass input and output files and how many faxes may be sent at the same
            // time.
            _faxQueueService.Enqueue(serialFaxArgs.SerialFaxInputFile, serialFaxArgs.SerialFaxOutputFile,
                serialFaxArgs.DeletePdfFilesAfterSent, serialFaxArgs.CountOfConcurrentSerialFaxes);
        }

        /// <summary>
        /// Phone number and meeting id are independent, so one message can both place a call and
        /// join a meeting.
        /// </summary>
        private void HandleCommonArgs(CommonCommandLineArgs commonArgs)
        {
            var phoneNumber = commonArgs.PhoneNumber;
            var neonMeetingId = commonArgs.NeonMeetingId;
            if (!string.IsNullOrEmpty(phoneNumber))
            {
                TrackingUtils.TrackEvent(TrackedEvent.MakeCall, "Source", "CommandLine");
                // The call is tagged with the command line source so it can be told apart from
                // calls started in the UI.
                _phoneService.PlaceCallWithPhone(phoneNumber, string.Empty, PhoneNumberSource.PhoneCommandLineArgs, "");
            }

            if (!string.IsNullOrEmpty(neonMeetingId))
            {
                _neonService.TryLaunchNeonAsync(neonMeetingId).Await();
            }
        }

        /// <summary>
        /// Returns true when the user did not pick the primary button, which Closing treats as
        /// keeping the window open.
        /// </summary>
        private async Task<bool> CloseRequest()
        {
            var dialog = await _dialogService.OpenDialogAsync<CloseMessageViewModel>();
            return !(dialog == Models.Dialogs.DialogResult.Primary);
        }

        /// <summary>
        /// Copies the normal window bounds over the settings-backed properties, so a window closed
        /// while minimized reopens with its normal bounds.
        /// </summary>
        private void ResetBounds()
        {
            _logger.Trace("");
            Top = RestoreBounds.Top;
            Left = RestoreBounds.Left;
            Width = RestoreBounds.Width;
            Height = RestoreBounds.Height;
        }

        private void UnregisterHotKeys()
        {
            _hotKeyService.UnregisterHotKeys();
        }

        /// <summary>
        /// Persists the web views, workspaces and chat status presets, clears a skipped update
        /// version once it is obsolete, and stores the window state and DPI that
        /// ValidateWindowPosition and SetWindowPosition read on the next start.
        /// </summary>
        private void SaveSettings()
        {
            _webViewService.SaveWebViews();
            _workspaceService.SaveWorkspaces();
            _chatStatusPresetsService.SaveChatStatusPresets();
            if (_updateService.IsAutoUpdateCheckSkipVersionObsolete())
            {
                SettingsManager.Settings.AutoUpdateCheckSkipVersion = string.Empty;
            }
            SettingsManager.Settings.WindowState = WindowState;
            SettingsManager.Settings.Dpi = Dpi;
        }

        private async Task TryLogoutAsync()
        {
            _logger.Trace("");
            _uciConnectionService.Logout(true);
            // Waits at most ten seconds for the disconnected state; the result is only logged, and
            // closing goes on either way.
            var result = await _uciConnectionService.WaitForUciConnectionState(UciConnectionState.Disconnected, TimeSpan.FromSeconds(10));
            _logger.Info($"Logout successful: {result}.");
        }

        private async Task OpenWorkspaceSetupDialog(WorkspaceSetupViewModel workspaceSetupViewModel)
        {
            // Tracks how many workspaces exist each time the setup dialog opens; the count is null
            // when no list was bound.
            TrackingUtils.TrackEvent(TrackedEvent.CountWorkspaces, "WorkspaceCount", _workspaces?.Count);
            await _dialogService.OpenDialogAsync(workspaceSetupViewModel);
            // Runs after the dialog closes, whatever its result, selecting the workspace whose id
            // the setup model holds.
            _workspaceService.SetSelectedWorkspace(workspaceSetupViewModel.WorkspaceId);
        }

        /// <summary>
        /// Subscriptions go first so no more callbacks arrive, then the commands, then the child
        /// view models, which are also set to null. The base class is disposed on every call, even
        /// after the first.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _workspacesSubscribe?.Dispose();
                    _uciConnectedChangedSubscribe?.Dispose();
                    _openSendFaxDialogSubscribe?.Dispose();
                    _selectedWorkspaceSubscribe?.Dispose();
                    _notificationCounterSubscribe?.Dispose();
                    _updateStateSubscribe?.Dispose();
                    _resetNotificationCounterSubscribe?.Dispose();

                    InitializedCommand?.Dispose();
                    WindowStateChangedCommand?.Dispose();
                    ClosingCommand?.Dispose();
                    CreateWorkspaceCommand?.Dispose();
                    EditWorkspaceCommand?.Dispose();
                    DeleteWorkspaceCommand?.Dispose();
                    CommandWorkspaceMovePositionUp?.Dispose();
                    CommandWorkspaceMovePositionDown?.Dispose();
                    CommandSetSelectedWorkspace?.Dispose();
                    CommandOpenSettingsDialog?.Dispose();
                    CommandOpenHelpAreaLink?.Dispose();
                    CommandOpenCreateSupportPackageDialog?.Dispose();
                    CommandOpenAboutDialog?.Dispose();
                    
                    OwnPresenceViewModel?.Dispose();
                    QuickSearchViewModel?.Dispose();
                    QuickCallManagerViewModel?.Dispose();
                    FocusAreaViewModel?.Dispose();

                    OwnPresenceViewModel = null;
                    QuickSearchViewModel = null;
                    QuickCallManagerViewModel = null;
                    FocusAreaViewModel = null;
                }
                _disposed = true;
            }

            base.Dispose(disposing);
        }
    }
}
