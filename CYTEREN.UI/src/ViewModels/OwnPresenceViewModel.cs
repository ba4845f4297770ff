/*
 * Turns one user state into display properties for the user's own presence: avatar image,
 * telephony state and its text, chat presence text, image and message, do-not-disturb and redirect
 * flags, plus the list of enabled redirect settings. The constructor wraps the state in a
 * UciUserStateProxy, and each property gets its own reactive pipeline that watches one proxy
 * property and is delivered on the given scheduler or the main thread scheduler. The avatar is the
 * only asynchronous pipeline; it loads the image through the call service and falls back to a
 * default picture. Dispose releases every pipeline first and then the proxy they watch.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using DynamicData;
using DynamicData.Binding;
using NLog;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using SolvaRia.Utils.Utils;
using Splat;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.Redirect;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Utils;
using CYTEREN.UI.Various;
#pragma warning disable CA1416

namespace CYTEREN.UI.ViewModels
{
    public class OwnPresenceViewModel : DisposableReactiveObject
    {
        private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();
        
        private readonly IUciCallService _uciCallService;
        
        private bool _disposed;

        private readonly IDisposable _uciRedirectSettingsSubscribe;

        private readonly IDisposable? _avatarImageSubscribe;

        private readonly IDisposable? _telephonyStateTextSubscribe;
        private readonly IDisposable? _chatPresenceTextSubscribe;
        private readonly IDisposable? _chatPresenceImageSubscribe;
        private readonly IDisposable? _telephonyStateSubscribe;
        private readonly IDisposable? _chatPresenceMessageSubscribe;
        private readonly IDisposable? _doNotDisturbSubscribe;
        private readonly IDisposable? _isRedirectSubscribe;

        /// <summary>
        /// Not readonly because Dispose nulls it; every WhenAnyValue pipeline reads its values
        /// through this proxy, so it must outlive them.
        /// </summary>
        private UciUserStateProxy? _uciUserStateProxy;

        /// <summary>
        /// Filled only by the Bind step of the redirect pipeline, which holds the enabled settings.
        /// </summary>
        private readonly ReadOnlyObservableCollection<UciRedirectSetting> _uciRedirectSettings;
        
        [ObservableAsProperty]
        public ImageSource? AvatarImage { get; }

        [ObservableAsProperty]
        public string? TelephonyStateText { get; }

        [ObservableAsProperty]
        public string? ChatPresenceText { get; }

        [ObservableAsProperty]
        public ImageSource? ChatPresenceImage { get; }

        [ObservableAsProperty]
        public TelephonyUserState TelephonyState { get; }

        [ObservableAsProperty]
        public string? ChatPresenceMessage { get; }

        [ObservableAsProperty]
        public bool DoNotDisturb { get; }

        [ObservableAsProperty]
        public bool IsRedirect { get; }

        public ReadOnlyObservableCollection<UciRedirectSetting> UciRedirectSettings => _uciRedirectSettings;


        public OwnPresenceViewModel(UciUserState uciUserState,
                                    IUciCallService? uciCallService = null,
                                    IUciRedirectService? uciRedirectService = null,
                                    IScheduler? scheduler = null)
        {
            // Missing services come from the Splat locator; a constructor argument takes
            // precedence, so callers can supply their own.
            _uciCallService = uciCallService ?? Locator.Current.GetService<IUciCallService>()!;
            uciRedirectService ??= Locator.Current.GetService<IUciRedirectService>()!;

            _uciUserStateProxy = new UciUserStateProxy(uciUserState);


            // AutoRefreshOnObservable runs the IsEnabled filter again whenever a setting raises
            // IsEnabledChanged, so switching a setting off removes it from the bound list and
            // switching it on adds it back. ObserveOn comes before Bind so the list is changed on
            // the chosen scheduler.
            _uciRedirectSettingsSubscribe = uciRedirectService.Connect()
                                                              .AutoRefreshOnObservable(uciRedirectSetting => uciRedirectSetting.IsEnabledChanged)
                                                              .Filter(uciRedirectSetting => uciRedirectSetting.IsEnabled)
                                                              .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                                              .Bind(out _uciRedirectSettings)
                                                              .Subscribe();

            // Each hash starts an async load, and Switch keeps only the latest one, so a slow
            // earlier load cannot land after a newer one.
            _avatarImageSubscribe = this.WhenAnyValue(x => x._uciUserStateProxy!.AvatarHash)
                                        .Select(avatarHash => Observable.FromAsync(() => GetImageSourceOfHashAsync(avatarHash)))
                                        .Switch()
                                        .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                        .ToPropertyEx(this, x => x.AvatarImage);

            // Both text pipelines turn the enum value into display text with EnumUtils; the raw
            // telephony value is exposed separately through TelephonyState.
            _telephonyStateTextSubscribe = this.WhenAnyValue(x => x._uciUserStateProxy!.TelephonyState)
                                               .Select(EnumUtils.TryGetEnumDescription)
                                               .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                               .ToPropertyEx(this, x => x.TelephonyStateText);

            _chatPresenceTextSubscribe = this.WhenAnyValue(x => x._uciUserStateProxy!.ChatPresence)
                                             .Select(EnumUtils.TryGetEnumDescription)
                                             .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                             .ToPropertyEx(this, x => x.ChatPresenceText);

            // Watches the same ChatPresence value as ChatPresenceText, so the image and the text
            // change together.
            _chatPresenceImageSubscribe = this.WhenAnyValue(x => x._uciUserStateProxy!.ChatPresence)
                                              .Select(xmppPresenceState => StatusUtils.GetChatPresenceImage(xmppPresenceState, true))
                                              .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                              .ToPropertyEx(this, x => x.ChatPresenceImage);

            _telephonyStateSubscribe = this.WhenAnyValue(x => x._uciUserStateProxy!.TelephonyState)
                                            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                            .ToPropertyEx(this, x => x.TelephonyState);

            _chatPresenceMessageSubscribe = this.WhenAnyValue(x => x._uciUserStateProxy!.ChatPresenceMessage)
                                                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                                .ToPropertyEx(this, x => x.ChatPresenceMessage);

            _doNotDisturbSubscribe = this.WhenAnyValue(x => x._uciUserStateProxy!.DoNotDisturb)
                                         .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                         .ToPropertyEx(this, x => x.DoNotDisturb);

            // IsRedirect follows only the proxy's RedirectAlways flag, not the UciRedirectSettings
            // list.
            _isRedirectSubscribe = this.WhenAnyValue(x => x._uciUserStateProxy!.RedirectAlways)
                                       .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                       .ToPropertyEx(this, x => x.IsRedirect);
        }
        
        /// <summary>
        /// Exceptions from the call service are logged and not rethrown, so the avatar pipeline is
        /// never ended by an error. A null result and a failed load both end in the default avatar.
        /// </summary>
        private async Task<ImageSource?> GetImageSourceOfHashAsync(string? avatarHash)
        {
            ImageSource? avatarImage = null;
            
            try
            {
                avatarImage = await _uciCallService.GetImageSourceOfHashAsync(avatarHash);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }

            // Covers both a null returned by the service and the null left behind by a caught
            // exception.
            avatarImage ??= ImageManager.GetAvatarImageSource();

            return avatarImage;
        }

        /// <summary>
        /// Runs its body once; later calls only reach the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Subscriptions are released before the proxy, so no pipeline is still reading
                    // it while it is being disposed.
                    _uciRedirectSettingsSubscribe?.Dispose();
                    _avatarImageSubscribe?.Dispose();
                    _telephonyStateTextSubscribe?.Dispose();
                    _chatPresenceTextSubscribe?.Dispose();
                    _chatPresenceImageSubscribe?.Dispose();
                    _telephonyStateSubscribe?.Dispose();
                    _chatPresenceMessageSubscribe?.Dispose();
                    _doNotDisturbSubscribe?.Dispose();
                    _isRedirectSubscribe?.Dispose();
                    _uciUserStateProxy?.Dispose();

                    // Nulling the proxy means a second Dispose call cannot dispose it again, even
                    // if _disposed were bypassed.
                    _uciUserStateProxy = null;
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }
    }
}
