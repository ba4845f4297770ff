/*
 * Gathers state from the user-state, phone, redirect and notification services and from the main
 * view model, and exposes it as bindable properties set on the passed scheduler or, by default,
 * RxApp's main-thread scheduler. Three popup flags drive pipelines that create a child view model
 * when a popup opens and dispose it when it closes. Commands toggle do-not-disturb, clear
 * notifications, and log out before reopening the login dialog. Each pipeline built in the
 * constructor is held in a field, and Dispose ends all of them along with any open popup view
 * models and the commands.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DynamicData;
using DynamicData.Aggregation;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Helper;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Models.Notifications;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Utils;
using CYTEREN.UI.ViewModels.Dialogs;
using CYTEREN.UI.ViewModels.FocusArea.Controls;
using CYTEREN.UI.ViewModels.FocusArea.Controls.Base;
using CYTEREN.UI.ViewModels.MainArea;
using CYTEREN.UI.Various;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.FocusArea
{
    /// <summary>
    /// Represents the view model of the "focus area".
    /// </summary>
    public class FocusAreaViewModel : DisposableReactiveObject
    {
        /// <summary>
        /// These services are kept because the commands use them after construction. The phone and
        /// redirect services are only needed by the constructor's pipelines, so they are not
        /// stored.
        /// </summary>
        private readonly IUciConnectionService _uciConnectionService;
        private readonly IUciUserStateService _uciUserStateService;
        private readonly INotificationService _notificationService;
        private readonly IDialogService _dialogService;

        /// <summary>
        /// Guards Dispose so its cleanup runs once.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// Each handle returned by ToPropertyEx or Subscribe is kept so that Dispose can end its
        /// pipeline. Each ToPropertyEx pipeline backs the matching [ObservableAsProperty] property.
        /// </summary>
        private readonly IDisposable _ownPresenceViewModelSubscribe;
        private readonly IDisposable _notificationsSubscribe;
        private readonly IDisposable _ownUserNameSubscribe;
        private readonly IDisposable _chatStatusPresetsViewModelSubscribe;
        private readonly IDisposable _phonesViewModelSubscribe;
        private readonly IDisposable _ownAlwaysRedirectionsViewModelSubscribe;
        private readonly IDisposable _chatPresenceMessageSubscribe;
        private readonly IDisposable _friendlyPrimaryPhoneIdsSubscribe;
        private readonly IDisposable _enabledOwnAlwaysRedirectionsSubscribe;
        /// <summary>
        /// Source of the own presence view model; it is also passed to call and chat notification
        /// view models.
        /// </summary>
        private readonly MainViewModel _mainViewModel;

        /// <summary>
        /// Gets a value indicating whether the <see cref="ChatStatusPresetsViewModel"/> should be opened or closed.
        /// </summary>
        [Reactive]
        public bool IsChatStatusPresetsPopupOpen { get; set; }

        /// <summary>
        /// Gets a value indicating whether the <see cref="PhonesViewModel"/> should be opened or closed.
        /// </summary>
        [Reactive]
        public bool IsPhonesPopupOpen { get; set; }

        /// <summary>
        /// Gets a value indicating whether the <see cref="OwnAlwaysRedirectsViewModel"/> should be opened or closed.
        /// </summary>
        [Reactive]
        public bool IsOwnAlwaysRedirectionsPopupOpen { get; set; }

        /// <summary>
        /// Gets the view model of the chat status presets.
        /// </summary>
        [ObservableAsProperty]
        public ChatStatusPresetsViewModel ChatStatusPresetsViewModel { get; }

        /// <summary>
        /// Gets the view model of the phones.
        /// </summary>
        [ObservableAsProperty]
        public PhonesViewModel PhonesViewModel { get; }

        /// <summary>
        /// Gets the view model of always redirections.
        /// </summary>
        [ObservableAsProperty]
        public OwnAlwaysRedirectsViewModel OwnAlwaysRedirectsViewModel { get; }

        /// <summary>
        /// Gets a formatted message of the own chat presence and the own chat presence message.
        /// </summary>
        [ObservableAsProperty]
        public string ChatPresenceMessage { get; }

        /// <summary>
        /// Gets the view model of the own presence.
        /// </summary>
        [ObservableAsProperty]
        public OwnPresenceViewModel OwnPresenceViewModel { get; }

        /// <summary>
        /// Contains the own user name.
        /// </summary>
        [ObservableAsProperty]
        public string OwnUserName { get; }

        /// <summary>
        /// Gets the primary phone id.
        /// </summary>
        [ObservableAsProperty]
        public string FriendlyPrimaryPhoneId { get; }

        /// <summary>
        /// Gets the number of enabled own always redirections.
        /// </summary>
        [ObservableAsProperty]
        public int EnabledOwnAlwaysRedirections { get; }

        /// <summary>
        /// Contains notifications.
        /// </summary>
        public ReadOnlyObservableCollection<NotificationViewModel> Notifications => _notifications;

        /// <summary>
        /// Filled by Bind in the constructor, newest notification first.
        /// </summary>
        private readonly ReadOnlyObservableCollection<NotificationViewModel> _notifications;

        /// <summary>
        /// Toggle own dnd.
        /// </summary>
        public ReactiveCommand<Unit, Unit> CommandToggleDnd { get; }

        /// <summary>
        /// Clears the notifications.
        /// </summary>
        public ReactiveCommand<Unit, Unit> CommandClearNotifications { get; }

        /// <summary>
        /// Logs out.
        /// </summary>
        public ReactiveCommand<Unit, Unit> CommandLogout { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FocusAreaViewModel"/> class.
        /// </summary>
        public FocusAreaViewModel(MainViewModel mainViewModel,
            IUciConnectionService uciConnectionService = null,
            IUciUserStateService uciUserStateService = null,
            IUciPhoneService uciPhoneService = null,
            IUciRedirectService uciRedirectService = null,
            INotificationService notificationService = null,
            IDialogService dialogService = null,
            IScheduler scheduler = null)
        {
            // An explicit argument takes precedence; otherwise the service registered with Splat's
            // locator is used.
            _uciConnectionService = uciConnectionService ?? Splat.Locator.Current.GetService<IUciConnectionService>();
            _uciUserStateService = uciUserStateService ?? Splat.Locator.Current.GetService<IUciUserStateService>();
            _notificationService = notificationService ?? Splat.Locator.Current.GetService<INotificationService>();
            _dialogService = dialogService ?? Splat.Locator.Current.GetService<IDialogService>();
            // Resolved into the parameters themselves because only the pipelines below use these
            // two services.
            uciPhoneService ??= Splat.Locator.Current.GetService<IUciPhoneService>();
            uciRedirectService ??= Splat.Locator.Current.GetService<IUciRedirectService>();

            // Must be assigned before the WhenAnyValue below, which reads the current value as
            // soon as it subscribes.
            _mainViewModel = mainViewModel;

            // Mirrors the main view model's OwnPresenceViewModel. Like every pipeline here, it
            // hops to the given scheduler before setting the property.
            _ownPresenceViewModelSubscribe = this.WhenAnyValue(x => x._mainViewModel.OwnPresenceViewModel)
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .ToPropertyEx(this, x => x.OwnPresenceViewModel);

            // Maps each INotification through CreateNotificationViewModel and sorts by Timestamp
            // descending. A sort change set with more than 50 changes is applied as a reset, and
            // Bind resets the collection above 25 changes. DisposeMany disposes each view model
            // when its item is removed or the subscription ends.
            _notificationsSubscribe = _notificationService?.ConnectNotifications()
                .Transform(CreateNotificationViewModel)
                .Sort(SortExpressionComparer<NotificationViewModel>.Descending(notification => notification.Timestamp), resetThreshold: 50)
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .Bind(out _notifications, resetThreshold: 25)
                .DisposeMany()
                .Subscribe();

            // Shows the own user name as the user-state service reports it.
            _ownUserNameSubscribe = _uciUserStateService?.OwnUserNameChanged
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .ToPropertyEx(this, x => x.OwnUserName);

            // When the flag becomes true, Select builds a fresh presets view model. When it
            // becomes false, Select disposes the current one and yields null, which clears the
            // property. WhenAnyValue emits the initial false at construction, so the first call
            // disposes nothing. Select runs before ObserveOn, so creation and disposal happen on
            // the thread that changed the flag.
            _chatStatusPresetsViewModelSubscribe = this.WhenAnyValue(x => x.IsChatStatusPresetsPopupOpen)
                .Select(CreateOrDisposeChatStatusPresetsViewModel)
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .ToPropertyEx(this, x => x.ChatStatusPresetsViewModel);

            // Same open-create, close-dispose cycle as the presets popup, for the phones popup.
            _phonesViewModelSubscribe = this.WhenAnyValue(x => x.IsPhonesPopupOpen)
                .Select(CreateOrDisposePhonesViewModel)
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .ToPropertyEx(this, x => x.PhonesViewModel);

            // Same cycle for the always-redirections popup.
            _ownAlwaysRedirectionsViewModelSubscribe = this.WhenAnyValue(x => x.IsOwnAlwaysRedirectionsPopupOpen)
                .Select(CreateOrDisposeOwnAlwaysRedirectionsViewModel)
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .ToPropertyEx(this, x => x.OwnAlwaysRedirectsViewModel);

            // Re-evaluates when either presence field changes or OwnPresenceViewModel is replaced.
            _chatPresenceMessageSubscribe = this.WhenAnyValue(x => x.OwnPresenceViewModel.ChatPresenceMessage, x => x.OwnPresenceViewModel.ChatPresenceText)
                .Select(GetChatPresenceMessage)
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .ToPropertyEx(this, x => x.ChatPresenceMessage);

            // Each new primary phone id is converted together with OwnSoftPhoneId, which is read
            // at the moment of that change.
            _friendlyPrimaryPhoneIdsSubscribe = uciPhoneService.PrimaryPhoneChanged
                .Select(phoneId => PhoneUtils.GetFriendlyPhoneId(phoneId, uciPhoneService.OwnSoftPhoneId))
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .ToPropertyEx(this, x => x.FriendlyPrimaryPhoneId);

            // Counts enabled own redirects. Group redirects and types other than BASIC are
            // dropped, and each remaining setting is wrapped in a proxy. AutoRefresh re-runs the
            // IsEnabled filter when a proxy's flag changes, so the count follows toggles without
            // any list change. Example: three basic own redirects with two enabled gives 2;
            // disabling one gives 1. DisposeMany disposes proxies as their settings leave the
            // list.
            _enabledOwnAlwaysRedirectionsSubscribe = uciRedirectService.Connect()
                .Filter(x => !x.IsGroupRedirect && x.UciRedirectType == Domain.Models.Uci.Redirect.UciRedirectSettingType.BASIC)
                .Transform(x => new Models.Proxies.UciRedirectSettingProxy(x))
                .DisposeMany()
                .AutoRefresh(x => x.IsEnabled)
                .Filter(x => x.IsEnabled)
                .Count()
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .ToPropertyEx(this, x => x.EnabledOwnAlwaysRedirections);

            // No can-execute conditions are given; each command only reports busy while its task
            // runs.
            CommandToggleDnd = ReactiveCommand.CreateFromTask(ToggleDndAsync);
            CommandClearNotifications = ReactiveCommand.Create(ClearNotifications);
            CommandLogout = ReactiveCommand.CreateFromTask(LogoutAsync);
        }

        /// <summary>
        /// Prefers the custom presence message and falls back to the presence text when the message
        /// is null or empty. Example: ("", "Away") gives "Away"; ("In a meeting", "Away") gives "In
        /// a meeting".
        /// </summary>
        private string GetChatPresenceMessage((string ChatPresenceMessage, string ChatPresenceText) chatPresenceArgs)
        {
            var (chatPresenceMessage, chatPresenceText) = chatPresenceArgs;

            return string.IsNullOrEmpty(chatPresenceMessage) ? chatPresenceText : chatPresenceMessage;
        }

        /// <summary>
        /// Closes the chat presets popup.
        /// </summary>
        public void CloseChatStatusPresetsPopup()
        {
            // Clearing the flag triggers the constructor pipeline, which disposes the open presets
            // view model and sets the property to null.
            DispatcherHelper.Invoke(() => IsChatStatusPresetsPopupOpen = false);
        }

        /// <summary>
        /// Closes the phone ids popup.
        /// </summary>
        public void ClosePhoneIdsPopup()
        {
            // Clearing the flag has the phones pipeline dispose its view model.
            DispatcherHelper.Invoke(() => IsPhonesPopupOpen = false);
        }

        /// <summary>
        /// Call and chat notification view models receive the main view model; fax and voicemail
        /// ones do not. Any other notification type maps to null.
        /// </summary>
        private NotificationViewModel CreateNotificationViewModel(INotification notification)
        {
            return notification switch
            {
                CallNotification callNotification => new CallNotificationViewModel(_mainViewModel, callNotification),
                ChatMessageNotification chatMessageNotification => new ChatMessageNotificationViewModel(_mainViewModel, chatMessageNotification),
                FaxNotification faxNotification => new FaxNotificationViewModel(faxNotification),
                VoicemailNotification voicemailNotification => new VoicemailNotificationViewModel(voicemailNotification),
                _ => null
            };
        }

        /// <summary>
        /// In the false branch, the property still holds the instance created on the previous true,
        /// so that instance is the one disposed. Both the false branch and the initial emission
        /// return null.
        /// </summary>
        private ChatStatusPresetsViewModel CreateOrDisposeChatStatusPresetsViewModel(bool isChatStatusPresetsPopupOpen)
        {
            if (isChatStatusPresetsPopupOpen)
                return new ChatStatusPresetsViewModel(this);
            else
                ChatStatusPresetsViewModel?.Dispose();

            return null;
        }

        private PhonesViewModel CreateOrDisposePhonesViewModel(bool isPhonesPopupOpen)
        {
            if (isPhonesPopupOpen)
                return new PhonesViewModel(this);
            else
                PhonesViewModel?.Dispose();

            return null;
        }

        /// <summary>
        /// Unlike the other two popups, this view model is built without a reference to this view
        /// model.
        /// </summary>
        private OwnAlwaysRedirectsViewModel CreateOrDisposeOwnAlwaysRedirectionsViewModel(bool isOwnAlwaysRedirectionsPopupOpen)
        {
            if (isOwnAlwaysRedirectionsPopupOpen)
                return new OwnAlwaysRedirectsViewModel();
            else
                OwnAlwaysRedirectsViewModel?.Dispose();

            return null;
        }

        private async Task ToggleDndAsync()
        {
            // Does nothing until own presence is available, because the new state is derived from
            // it.
            if (_mainViewModel.OwnPresenceViewModel is null)
                return;

            TrackingUtils.TrackEvent(TrackedEvent.Settings, "Action", "Toggle DND");

            // Requests the inverse of the current DoNotDisturb value, read when the command runs.
            await _uciUserStateService.SetTelephonyDndAsync(!_mainViewModel.OwnPresenceViewModel.DoNotDisturb);
        }

        private void ClearNotifications()
        {
            // Only the service is asked to clear; the bound list follows whatever the service's
            // notification change set then emits.
            TrackingUtils.TrackEvent(TrackedEvent.Settings, "Action", "Clear notifications");

            _notificationService.ClearNotifications();
        }

        private async Task LogoutAsync()
        {
            TrackingUtils.TrackEvent(TrackedEvent.Settings, "Action", "Logout");

            // The server is notified before local credentials are wiped and the login dialog
            // opens.
            _uciConnectionService.Logout(notifyUciServer: true);

            // The stored password is emptied and saving is switched off, so it is not kept after
            // logout.
            SettingsManager.Settings.Password = string.Empty;
            SettingsManager.Settings.SavePassword = false;

            // The dialog has no owner. Any result other than Primary closes the main window, so
            // cancelling the login ends the main window.
            var result = await _dialogService.OpenDialogAsync<LoginViewModel>(dialogOwner: null);
            if (result != DialogResult.Primary)
            {
                WindowHelper.MainWindow?.Close();
            }
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // Repeated calls skip the cleanup but still reach the base implementation.
            if (!_disposed)
            {
                if (disposing)
                {
                    // Subscriptions are disposed before the commands. Popup child view models that
                    // are still open are disposed first.
                    ChatStatusPresetsViewModel?.Dispose();
                    PhonesViewModel?.Dispose();
                    OwnAlwaysRedirectsViewModel?.Dispose();
                    // Pipelines are ended after the child view models, so no later flag change can
                    // create a new popup view model.
                    _ownPresenceViewModelSubscribe?.Dispose();
                    _notificationsSubscribe?.Dispose();
                    _ownUserNameSubscribe?.Dispose();
                    _chatStatusPresetsViewModelSubscribe?.Dispose();
                    _phonesViewModelSubscribe?.Dispose();
                    _ownAlwaysRedirectionsViewModelSubscribe?.Dispose();
                    _chatPresenceMessageSubscribe?.Dispose();
                    _friendlyPrimaryPhoneIdsSubscribe?.Dispose();
                    _enabledOwnAlwaysRedirectionsSubscribe?.Dispose();

                    // The commands are disposed last, after every pipeline they could trigger has
                    // stopped.
                    CommandToggleDnd?.Dispose();
                    CommandClearNotifications?.Dispose();
                    CommandLogout?.Dispose();
                }

                _disposed = true;
            }

            // The base implementation is called whether or not this instance's cleanup just ran.
            base.Dispose(disposing);
        }
    }
}
