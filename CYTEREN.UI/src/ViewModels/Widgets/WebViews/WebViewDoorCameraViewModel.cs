/*
 * Shows a door camera picture in a workspace widget by polling an image URL once per second. On
 * activation, the content info's WebViewId is looked up in the web view service. A result of type
 * DoorCamera sets DoorLineUrl, which splits off any credentials, and then starts a polling loop
 * that fetches the image off the UI thread and publishes it as CameraImage. The activation's
 * disposable owns every subscription, including the current polling loop.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using System.Windows.Media;
using ReactiveUI;
using Splat;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Models.WebViews;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Utils;
using CYTEREN.Utils;
using ReactiveUI.Fody.Helpers;


namespace CYTEREN.UI.ViewModels.Widgets.WebViews
{
    public class WebViewDoorCameraViewModel : Base.WidgetViewModel, Base.IContentInfo<WebViewContentInfo>, IActivatableViewModel
    {
        /// <summary>
        /// The widget defaults to 4 wide by 6 high and can shrink to 4 by 3. Its frame content info
        /// must be a WebViewContentInfo.
        /// </summary>
        public static AttachableInfo AttachableInfo { get; } = new AttachableInfo
        {
            Title = string.Empty,
            IconUri = null,
            WorkspaceFrameContentType = WorkspaceFrameContentType.DoorCamera,
            AttachableGroup = AttachableGroup.WebView,
            AttachableType = AttachableType.Normal,
            WorkspaceFrameContentFilterType = null,
            WorkspaceFrameContentInfoType = typeof(WebViewContentInfo),
            DefaultHeight = 6,
            DefaultWidth = 4,
            MinimalHeight = 3,
            MinimalWidth = 4
        };

        /// <summary>
        /// This flag is set while a fetch runs, so interval ticks that arrive meanwhile are dropped
        /// instead of starting overlapping requests.
        /// </summary>
        private bool _isUpdatingCameraImage;
        private string _doorLineUrl;
        /// <summary>
        /// The clean URL and the credentials are derived together in the DoorLineUrl setter and are
        /// only read by the image fetch.
        /// </summary>
        private string _doorLineUrlClean;

        private string _doorLineUsername;
        private string _doorLinePassword;

        #region Reactive Properties
        [Reactive] public WebViewContentInfo ContentInfo { get; set; }

        Base.ContentInfo Base.IContentInfo.ContentInfo
        {
            get => ContentInfo;
            // Assigning any other ContentInfo subtype through the interface throws
            // InvalidCastException.
            set => ContentInfo = (WebViewContentInfo)value;
        }

        public string DoorLineUrl
        {
            get => _doorLineUrl;
            set
            {
                // When auth parameters are found, the fetch uses the stripped URL plus the
                // extracted credentials. Otherwise it uses the raw value with empty credentials.
                // The derived fields are updated before the change notification is raised.
                if (WebViewUtils.ExtractAuthParameters(value, out var urlClean, out var username, out var password))
                {
                    _doorLineUrlClean = urlClean;
                    _doorLineUsername = username;
                    _doorLinePassword = password;
                }
                else
                {
                    _doorLineUrlClean = value;
                    _doorLineUsername = string.Empty;
                    _doorLinePassword = string.Empty;
                }

                this.RaiseAndSetIfChanged(ref _doorLineUrl, value);
            }
        }

        [ObservableAsProperty] public WebViewDoorCamera WebViewDoorCamera { get; }

        [ObservableAsProperty] public ImageSource CameraImage { get; }

        #endregion

        #region Public Properties

        public ViewModelActivator Activator { get; } = new();

        #endregion

        #region Constructor
        /// <summary>
        /// When a scheduler is given, it replaces both the main-thread and the task-pool scheduler
        /// used below.
        /// </summary>
        public WebViewDoorCameraViewModel(IWebViewService webViewService = null, IScheduler scheduler = null)
        {
            webViewService ??= Splat.Locator.Current.GetService<IWebViewService>();

            this.WhenActivated(disposable =>
            {
                // This holds the current polling loop, so a newly resolved camera disposes the
                // previous loop before starting its own.
                IDisposable updateImageDisposable = null;

                // Get WebViewDoorCamera
                this.WhenAnyValue(x => x.ContentInfo)
                    .WhereNotNull()
                    .Select(contentInfo => webViewService?.Get<WebViewDoorCamera>(contentInfo.WebViewId))
                    .WhereNotNull()
                    .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                    .ToPropertyEx(this, x => x.WebViewDoorCamera)
                    .DisposeWith(disposable);

                // Update underlying DoorLine Url
                this.WhenAnyValue(x => x.WebViewDoorCamera)
                    .WhereNotNull()
                    .Where(webView => webView.WebViewType is WebViewType.DoorCamera)
                    .Do(webView => DoorLineUrl = webView.Url)
                    .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
                    .Subscribe(_ =>
                    {
                        // Update camera image
                        updateImageDisposable?.Dispose();
                        // The loop ticks every second and skips ticks while a fetch is pending.
                        // Null images, returned when no URL is set, are filtered out, so the last
                        // shown picture remains.
                        updateImageDisposable = Observable.Interval(TimeSpan.FromSeconds(1))
                            .Where(_ => !_isUpdatingCameraImage)
                            .Do(_ => _isUpdatingCameraImage = true)
                            .SelectMany(_ => UpdateDoorCameraImage())
                            .Do(_ => _isUpdatingCameraImage = false)
                            .WhereNotNull()
                            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                            .ToPropertyEx(this, x => x.CameraImage, false)
                            .DisposeWith(disposable);
                    })
                    .DisposeWith(disposable);
            });
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// This returns null when DoorLineUrl is empty. Otherwise it runs the blocking URL fetch on
        /// the thread pool with the clean URL and the split credentials.
        /// </summary>
        private async Task<ImageSource> UpdateDoorCameraImage()
        {
            if (string.IsNullOrEmpty(DoorLineUrl))
            {
                return null;
            }

            return await Task.Run(() => WebViewUtils.GetImageFromUrl(_doorLineUrlClean, _doorLineUsername, _doorLinePassword));
        }

        #endregion
    }
}
