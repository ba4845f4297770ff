/*
 * Hosts an embedded dashboard web view and keeps its address in step with the signed-in account.
 * Each own-user-state update copies the telephony state and do-not-disturb flag into reactive
 * properties. On the first update, or when the account id changes, it builds a new Uri with theme
 * and language parameters, plus a pbx id and token unless the id is 0. The view is resolved in the
 * constructor and removed from the view locator on dispose.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using IO.Swagger.Model;
using JetBrains.Annotations;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Helper;
using CYTEREN.UI.Models.WebViewApi;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Various;
using CYTEREN.Utils;
using NeonCall = CYTEREN.UI.Models.WebViewApi.NeonCall;

namespace CYTEREN.UI.ViewModels.Widgets.WebViews
{
    public class WebViewNeonViewModel : Base.WidgetViewModel, Base.IContent, IDisposable
    {
        private readonly INeonService _neonService;
        private readonly CustomViewLocator _customViewLocator;
        private bool _disposed;
        /// <summary>
        /// This is the user-state subscription, created in the constructor and disposed in Dispose.
        /// </summary>
        private readonly IDisposable _ownUserChangedSubscribe;
        /// <summary>
        /// The last account id and the flag below together let repeated updates for the same
        /// account skip rebuilding the Uri.
        /// </summary>
        private int _ownUserId;
        private bool _isUriSet;

        /// <summary>
        /// This is a single-instance add-in with a fixed minimum size of 24 by 24, which equals its
        /// default size.
        /// </summary>
        public static AttachableInfo AttachableInfo { get; } = new()
        {
            Title = LocalizationResource.CommonNeon,
            IconUri = ImageManager.GetIconUri("camera.svg", false),
            WorkspaceFrameContentType = WorkspaceFrameContentType.Neon,
            AttachableGroup = AttachableGroup.AddIns,
            AttachableType = AttachableType.SingleInstanceWorkspaceFrameContent,
            WorkspaceFrameContentFilterType = null,
            WorkspaceFrameContentInfoType = null,
            DefaultHeight = 24,
            DefaultWidth = 24,
            MinimalHeight = 24,
            MinimalWidth = 24
        };

        [Reactive] public NeonCall? NeonCall { get; private set; }

        [Reactive] public Uri Uri { get; private set; }

        [Reactive]
        public TelephonyUserState? TelephonyUserState { get; private set; }

        [Reactive]
        public bool? TelephonyDoNotDisturb { get; private set; }

        public WebViewApi WebViewApi { get; }

        public WebViewNeonViewModel(
            [CanBeNull] IUciUserStateService uciUserStateService = null,
            [CanBeNull] INeonService neonService = null,
            [CanBeNull] CustomViewLocator customViewLocator = null,
            [CanBeNull] IScheduler scheduler = null)
        {
            _neonService = neonService ?? Splat.Locator.Current.GetService<INeonService>();
            // The cast throws InvalidCastException if the current locator is another type.
            _customViewLocator = customViewLocator ?? (CustomViewLocator)ViewLocatorEx.Current;
            uciUserStateService ??= Splat.Locator.Current.GetService<IUciUserStateService>();

            WebViewApi = new WebViewApi(
                null,
                null,
                null,
                null);

            // The view is resolved on the dispatcher during construction, so it is cached before
            // the first Uri is assigned.
            PreResolveNeonView();

            _ownUserChangedSubscribe = uciUserStateService.OwnUciUserStateChanged
                .WhereNotNull()
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .Subscribe(OnOwnUciUserStateChanged);
        }

        /// <summary>
        /// The assignment is marshalled through the dispatcher so the reactive property changes on
        /// the UI thread.
        /// </summary>
        public void SetNeonCall(NeonCall neonCall)
        {
            DispatcherHelper.Invoke(() => NeonCall = neonCall);
        }

        #region Private Methods
        /// <summary>
        /// When logged out, only the common parameters are used, for example
        /// "host/embedded/?theme=cyteren-dark&amp;language=xx". Otherwise the pbx id and token are
        /// appended after fetching authentication. The result is assigned on the dispatcher.
        /// </summary>
        public async Task SetAuthenticatedUriAsync(bool isLoggedOut = false)
        {
            Uri neonUri;

            if (isLoggedOut)
            {
                string loggedOutParameter = $"?{GetCommonParameter()}";
                neonUri = CreateUri(loggedOutParameter);
            }
            else
            {
                var neonAuthentication = await GetNeonAuthenticationAsync();
                string authenticationParameter = $"?{GetParameter(neonAuthentication)}";
                neonUri = CreateUri(authenticationParameter);
            }

            DispatcherHelper.Invoke(() => Uri = neonUri);
        }

        private void OnOwnUciUserStateChanged(UciUserState uciUserState)
        {
            var userId = uciUserState.AccountId;
            // An account id of 0 is treated as logged out.
            var isLoggedOut = userId == 0;
            TelephonyUserState = uciUserState.TelephonyState;
            TelephonyDoNotDisturb = uciUserState.DoNotDisturb;

            // Telephony state is updated above on every notification. Only the Uri rebuild is
            // skipped for an unchanged account.
            if (_isUriSet && _ownUserId == userId)
            {
                // Skip this update as uri is already set
                return;
            }

            // The id and the flag are stored before the Uri is built, so a following update for
            // the same account is skipped even while this one is still running.
            _ownUserId = userId;
            _isUriSet = true;
            SetAuthenticatedUriAsync(isLoggedOut).Await();
        }

        private void PreResolveNeonView()
        {
            // Pre cache NeonView
            DispatcherHelper.Invoke(() => _customViewLocator.ResolveView(this));
        }

        private async Task<NeonAuthentication> GetNeonAuthenticationAsync()
        {
            var neonPbxId = SettingsManager.Settings.CustomNeonPbxId;
            var neonToken = SettingsManager.Settings.CustomNeonToken;

            // Custom settings are used only when both the pbx id and the token are non-empty.
            // Otherwise authentication is requested from the neon service.
            return string.IsNullOrEmpty(neonPbxId) || string.IsNullOrEmpty(neonToken)
                ? await _neonService.GetAuthentication()
                : new NeonAuthentication(neonPbxId, neonToken);
        }

        private string GetParameter(NeonAuthentication neonAuthentication)
        {
            var commonParameter = GetCommonParameter();
            var pbxIdParameter = $"pbxId={neonAuthentication.Id}";
            var tokenParameter = $"token={neonAuthentication.Token}";

            // Example result: theme=cyteren-dark&language=xx&pbxId=ID&token=TOKEN, appended after
            // "?".
            return string.Join("&", commonParameter, pbxIdParameter, tokenParameter);
        }

        private string GetCommonParameter()
        {
            var themeParameter = "theme=cyteren-dark";
            var languageParameter = $"language={CommonUtils.GetHttpLanguageCode(LocalizationResource.Culture)}";

            return string.Join("&", themeParameter, languageParameter);
        }

        private Uri CreateUri( string parameter)
        {
            var dashboardHost = string.IsNullOrEmpty(SettingsManager.Settings.CustomNeonDashboardHost)
                ? "https://app.dashboard-host.example"
                : SettingsManager.Settings.CustomNeonDashboardHost!;

            var uri = string.Join("/", dashboardHost, "embedded", parameter);

            return uri.CreateValidUri();
        }

        /// <summary>
        /// _disposed ensures the subscription and the cached view are released once, while
        /// base.Dispose is called on every invocation.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _ownUserChangedSubscribe?.Dispose();
                    _customViewLocator.RemoveNeonView(this);
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
