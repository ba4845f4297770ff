/*
 * Shows a configured web page in a widget and, for call-response pages, navigates to a URL built
 * from a peer number. Setting ContentInfo looks up a WebViewUrl by its id, and that URL's Url is
 * pushed into Uri on the main thread. When the page is of the call-response type, the view model
 * subscribes to the phone service's call groups. It keeps one call-state subscription per call
 * group id in a concurrent dictionary, adding it when a group appears and disposing it when the
 * group is removed. Each matching call-state change recomputes the call-response URL and navigates
 * to it. TriggerCallResponse performs the same navigation on demand for a given number.
 */
using DynamicData;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Models.WebViews;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Widgets.Base;
using CYTEREN.Utils;
using System;
using System.Collections.Concurrent;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using CYTEREN.UI.Utils;
using Splat;
using NLog;

namespace CYTEREN.UI.ViewModels.Widgets.WebViews;

public class WebViewUrlViewModel : WidgetViewModel, IContentInfo<WebViewContentInfo>
{
    private readonly NLog.Logger _logger = SolvaRia.Utils.Utils.NLogConfigurator.GetLogger4CurrentClass();
    #region Properties

    [Reactive]
    public WebViewContentInfo ContentInfo { get; set; }

    /// <summary>
    /// The setter casts, so assigning a non-null ContentInfo of another type throws
    /// InvalidCastException.
    /// </summary>
    Base.ContentInfo IContentInfo.ContentInfo
    {
        get => ContentInfo;
        set => ContentInfo = (WebViewContentInfo)value;
    }

    [Reactive]
    public Uri Uri { get; set; }

    /// <summary>
    /// This property is backed by the ToPropertyEx pipeline built in the constructor.
    /// </summary>
    [ObservableAsProperty]
    public WebViewUrl WebViewUrl { get; }

    #endregion

    #region Constructors and Destructors

    public WebViewUrlViewModel(IWebViewService webViewService = null, IPhoneService phoneService = null, IPhoneNumberConverterService phoneNumberConverterService = null, IScheduler scheduler = null)
    {
        webViewService    ??= Locator.Current.GetService<IWebViewService>();
        phoneService      ??= Locator.Current.GetService<IPhoneService>();
        _phoneNumberConverterService = phoneNumberConverterService
                                     ?? Locator.Current.GetService<IPhoneNumberConverterService>();
        // Created before the subscriptions, because the call-group callbacks add to this
        // dictionary.
        _callGroupDisposables = new ConcurrentDictionary<string, IDisposable>();

        // Null content info and null lookup results are filtered out, so WebViewUrl keeps its
        // previous value in those cases.
        _webViewUrlSubscribe =
            this
               .WhenAnyValue(x => x.ContentInfo)
               .WhereNotNull()
               .Select(contentInfo => { return webViewService?.Get<WebViewUrl>(contentInfo.WebViewId); })
               .WhereNotNull()
               .ToPropertyEx(this, x => x.WebViewUrl);

        // Only call-response pages start watching calls. The phone service subscription is built
        // on the task pool.
        _updateCallGroupStateSubscribe =
            this
               .WhenAnyValue(x => x.WebViewUrl)
               .WhereNotNull()
               .Where(webViewUrl => { return webViewUrl.WebViewType == WebViewType.CallResponse; })
               .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
               .Subscribe(webViewUrl =>
               {
                   // Disposes the earlier phone-service subscription so that only one stays active
                   // after a new call-response page arrives.
                   _callGroupStateSubscribe?.Dispose();
                   _callGroupStateSubscribe = phoneService?
                                             .Connect()
                                             .OnItemAdded(callGroup =>
                                                          {
                                                              SubscribeToCallGroupCallStateChanged(callGroup, webViewUrl);
                                                          })
                                             .OnItemRemoved(RemoveCallGroupCallStateChangedSubscription)
                                             .Subscribe();
               });

        // This nested-property watch follows Url on whichever WebViewUrl is current. It yields
        // null while WebViewUrl is unset, and that null is filtered out.
        _uriSubscribe = this
                       .WhenAnyValue(x => x.WebViewUrl.Url)
                       .WhereNotNull()
                       .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                       .Subscribe(webViewUrl =>
                       {
                           Uri = CommonUtils.CreateValidUri(webViewUrl);
                       });
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// WebViewUrl must already be set, since its CallResponseUrl is read directly.
    /// </summary>
    public void TriggerCallResponse(string peerNumber)
    {
        Uri = CommonUtils.CreateValidUri(GetCompleteCallResponseUrl(peerNumber, WebViewUrl.CallResponseUrl));
    }

    #endregion

    #region Methods

    #region Dispose

    /// <summary>
    /// Besides the four pipeline subscriptions, every per-call-group subscription is disposed
    /// before the dictionary reference is dropped.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                _callGroupStateSubscribe?.Dispose();
                _webViewUrlSubscribe?.Dispose();
                _updateCallGroupStateSubscribe?.Dispose();
                _uriSubscribe?.Dispose();

                foreach (var disposable in _callGroupDisposables.Values)
                {
                    disposable.Dispose();
                }

                _callGroupDisposables = null;
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// The converter fills three forms of the number (as given, converted and normalized), and all
    /// three go to WebViewUtils together with the URL template and the widget display type.
    /// </summary>
    private string GetCompleteCallResponseUrl(string peerNumber, string callResponseUrl)
    {
        _phoneNumberConverterService
           .ConvertPhoneNumber(peerNumber, PhoneNumberSource.EverywhereAsText, out string phoneNumber, out string convertedNumber, out string normalizedNumber);
        return WebViewUtils.CompleteCallResponseUrl(phoneNumber, convertedNumber, normalizedNumber, callResponseUrl, WebViewDisplayType.Widget);
    }

    /// <summary>
    /// The subscription is keyed by CallGroupId. Only state changes that IsCallMatching accepts
    /// pass through, judged against the call's direction, primary peer number and the page's
    /// direction, state and id filters. Exceptions are logged and not rethrown, so one failing
    /// group does not end the phone-service pipeline.
    /// </summary>
    private void SubscribeToCallGroupCallStateChanged(CallGroup callGroup, WebViewUrl webViewUrl)
    {
        try
        {
            _callGroupDisposables.TryAdd(callGroup.CallGroupId,
                                         callGroup.UciCallStateChanged
                                                 .Where(uciCallState =>
                                                            WebViewUtils.IsCallMatching(uciCallState,
                                                                callGroup.IsOutbound,
                                                                callGroup.PrimaryCallParticipant.PeerNumber,
                                                                webViewUrl.CallDirection,
                                                                webViewUrl.CallState,
                                                                webViewUrl.CallIdFilter))
                                                 .Select(_ => GetCompleteCallResponseUrl(callGroup.PrimaryCallParticipant.PeerNumber, webViewUrl.CallResponseUrl))
                                                 .Subscribe(callResponseUrl =>
                                                            {
                                                                Uri = CommonUtils.CreateValidUri(callResponseUrl);
                                                            }));
        }
        catch (Exception e)
        {
            _logger.Error(e);
        }
    }

    /// <summary>
    /// An id that is not in the dictionary is ignored, and a removed subscription is disposed right
    /// away.
    /// </summary>
    private void RemoveCallGroupCallStateChangedSubscription(CallGroup callGroup)
    {
        try
        {
            if (_callGroupDisposables.TryRemove(callGroup.CallGroupId, out IDisposable disposable))
            {
                disposable.Dispose();
            }
        }
        catch (Exception e)
        {
            _logger.Error(e);
        }
    }

    #endregion

    #endregion

    #region AttachableInfo

    /// <summary>
    /// WorkspaceFrameContentInfoType is WebViewContentInfo, the same type that the IContentInfo
    /// setter casts to. No filter type is declared.
    /// </summary>
    public static AttachableInfo AttachableInfo { get; } = new()
                                                   {
                                                       Title = string.Empty,
                                                       IconUri = null,
                                                       WorkspaceFrameContentType = WorkspaceFrameContentType.WebViewUrl,
                                                       AttachableGroup = AttachableGroup.WebView,
                                                       AttachableType = AttachableType.Content,
                                                       WorkspaceFrameContentFilterType = null,
                                                       WorkspaceFrameContentInfoType = typeof(WebViewContentInfo),
                                                       DefaultHeight = 6,
                                                       DefaultWidth = 4,
                                                       MinimalHeight = 3,
                                                       MinimalWidth = 4
                                                   };

    #endregion

    #region Fields

    private readonly IPhoneNumberConverterService _phoneNumberConverterService;

    private bool _disposed;

    private readonly IDisposable               _webViewUrlSubscribe;
    private readonly IDisposable               _updateCallGroupStateSubscribe;
    private readonly IDisposable               _uriSubscribe;
    /// <summary>
    /// Not readonly because Dispose sets it to null.
    /// </summary>
    private          ConcurrentDictionary<string, IDisposable> _callGroupDisposables;
    /// <summary>
    /// Not readonly because it is replaced each time a new call-response WebViewUrl arrives.
    /// </summary>
    private          IDisposable               _callGroupStateSubscribe;

    #endregion
}
