/*
 * Keeps the configured web views in a DynamicData source list that is filled once from an XML file
 * in the settings folder at construction and written back only when SaveWebViews is called.
 * Callers read it through Connect, Get, GetOfType and GetExcept, and replace the entries of one
 * type with Update. When a phone service is found, each call group it adds gets a subscription to
 * its call state changes, stored by call group id and disposed when the group is removed. Each
 * state change runs the matching non-widget call responses through TriggerCallResponse. Failures
 * while triggering or saving are logged, not thrown.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using DynamicData;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.UI.Models.WebViews;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Utils;
using CYTEREN.Utils;
using Splat;

namespace CYTEREN.UI.Services;

/// <summary>
/// Loads the web views from the settings folder and saves them there. Call responses shown as a
/// widget follow their calls in the widget; the others (browser, web request, command line) are
/// run here when a call reaches the configured state.
/// </summary>
public class WebViewService : IWebViewService
{
    /// <summary>
    /// The same root element name is used for loading and saving, so a saved file can be read back.
    /// </summary>
    private const string XmlRoot = "WebViews";
    private const string WebViewsFile = "webviews.xml";

    private readonly NLog.Logger _logger = SolvaRia.Utils.Utils.NLogConfigurator.GetLogger4CurrentClass();
    private readonly IPhoneNumberConverterService _phoneNumberConverterService;
    private readonly ISourceList<WebView> _webViews = new SourceList<WebView>();
    /// <summary>
    /// One call state subscription per call group id; UnsubscribeCallGroup looks it up by the same
    /// id to dispose it.
    /// </summary>
    private readonly ConcurrentDictionary<string, IDisposable> _callGroupSubscriptions = new();
    /// <summary>
    /// Stays null when no phone service is available, because the whole chain after phoneService?.
    /// is then skipped.
    /// </summary>
    private readonly IDisposable _callGroupsSubscribe;

    public WebViewService(IPhoneService phoneService = null, IPhoneNumberConverterService phoneNumberConverterService = null)
    {
        // When no service is passed, the Splat locator supplies one; if none is registered,
        // phoneService stays null and no call groups are watched.
        phoneService ??= Locator.Current.GetService<IPhoneService>();
        _phoneNumberConverterService = phoneNumberConverterService ?? Locator.Current.GetService<IPhoneNumberConverterService>();

        // A null result from loading becomes an empty list, so the service starts with no web
        // views instead of failing.
        _webViews.AddRange(CommonUtils.GetCombinedSettingsPath(WebViewsFile).LoadXmlFile<List<WebView>>(null, XmlRoot) ?? new List<WebView>());

        _callGroupsSubscribe = phoneService?.Connect()
            .OnItemAdded(SubscribeCallGroup)
            .OnItemRemoved(UnsubscribeCallGroup)
            .Subscribe();
    }

    public IObservable<IChangeSet<WebView>> Connect() => _webViews.Connect();

    public T Get<T>(string id) where T : WebView
    {
        // Returns the first web view that is both of type T and has the given id, or null when
        // there is none.
        return _webViews.Items.OfType<T>().FirstOrDefault(webView => webView.Id == id);
    }

    public IEnumerable<WebView> GetOfType(WebViewType type)
    {
        // ToList returns a copy taken now, so later edits of the source list do not change what
        // the caller holds.
        return _webViews.Items.Where(webView => webView.WebViewType == type).ToList();
    }

    public IEnumerable<WebView> GetExcept(WebViewType type)
    {
        return _webViews.Items.Where(webView => webView.WebViewType != type).ToList();
    }

    /// <summary>
    /// Replaces all web views of the given type by the list.
    /// </summary>
    public void Update(List<WebView> webViews, WebViewType type)
    {
        // Edit applies the removal and the additions as one change set, so subscribers never see
        // the type empty in between. The new items are added as given, without checking that their
        // own type matches.
        _webViews.Edit(innerList =>
        {
            innerList.RemoveMany(innerList.Where(webView => webView.WebViewType == type).ToList());
            innerList.AddRange(webViews);
        });
    }

    /// <summary>
    /// Fills the caller id placeholders and runs the call response as its display type says. A
    /// widget call response started by hand (no widget open) opens in the browser; on a call
    /// event the open widget runs it itself.
    /// </summary>
    public void TriggerCallResponse(WebViewUrl webViewUrl, string peerNumber, bool isCallEvent)
    {
        // A null web view or an empty response URL does nothing, before any number conversion is
        // done.
        if (string.IsNullOrEmpty(webViewUrl?.CallResponseUrl))
        {
            return;
        }

        try
        {
            // The peer number is turned into three forms, which CompleteCallResponseUrl uses to
            // fill the placeholders of the URL.
            _phoneNumberConverterService.ConvertPhoneNumber(peerNumber, PhoneNumberSource.EverywhereAsText, out string phoneNumber, out string convertedNumber, out string normalizedNumber);
            string callResponseUrl = WebViewUtils.CompleteCallResponseUrl(phoneNumber, convertedNumber, normalizedNumber, webViewUrl.CallResponseUrl, webViewUrl.DisplayType);
            // The split point between command and parameters, used by the command line and browser
            // branches.
            int commandEndPosition = WebViewUtils.GetCommandEndPosition(callResponseUrl);

            switch (webViewUrl.DisplayType)
            {
                // On a call event, widget responses are left to the open widget; only a manual
                // trigger falls through to the browser.
                case WebViewDisplayType.Widget when isCallEvent:
                    return;
                case WebViewDisplayType.WebRequest:
                    WebViewUtils.HandleCallResponseWebRequest(callResponseUrl);
                    break;
                case WebViewDisplayType.CommandLine:
                    WebViewUtils.HandleCallResponseExecuteCommandLine(webViewUrl.ExecuteHidden,
                        WebViewUtils.GetCallResponseCommand(callResponseUrl, commandEndPosition),
                        WebViewUtils.GetCallResponseParameters(callResponseUrl, commandEndPosition));
                    break;
                // Takes a widget response that was not triggered by a call event, and any display
                // type not listed above.
                default:
                    WebViewUtils.HandleCallResponseOpenBrowser(WebViewUtils.GetCallResponseCommand(callResponseUrl, commandEndPosition),
                        WebViewUtils.GetCallResponseParameters(callResponseUrl, commandEndPosition));
                    break;
            }
        }
        catch (Exception e)
        {
            _logger.Error(e);
        }
    }

    public void SaveWebViews()
    {
        try
        {
            CommonUtils.GetCombinedSettingsPath(WebViewsFile).SaveXmlFile(_webViews.Items.ToList(), XmlRoot);
        }
        catch (Exception e)
        {
            _logger.Error(e);
        }
    }

    private void SubscribeCallGroup(CallGroup callGroup)
    {
        // TryAdd keeps an existing entry, so a second add for the same call group id does not
        // replace the stored subscription.
        _callGroupSubscriptions.TryAdd(callGroup.CallGroupId, callGroup.UciCallStateChanged.Subscribe(uciCallState =>
        {
            // Null when the group has no primary participant; the matching and the URL completion
            // then get a null number.
            string peerNumber = callGroup.PrimaryCallParticipant?.PeerNumber;

            // Only non-widget call responses are run here; ToList fixes the matches before any
            // response runs.
            foreach (WebViewUrl webViewUrl in _webViews.Items.OfType<WebViewUrl>()
                         .Where(webViewUrl => webViewUrl.WebViewType == WebViewType.CallResponse && webViewUrl.DisplayType != WebViewDisplayType.Widget)
                         .Where(webViewUrl => WebViewUtils.IsCallMatching(uciCallState, callGroup.IsOutbound, peerNumber, webViewUrl.CallDirection, webViewUrl.CallState, webViewUrl.CallIdFilter))
                         .ToList())
            {
                // True marks this as a call event, so the widget branch in TriggerCallResponse is
                // never reached from here.
                TriggerCallResponse(webViewUrl, peerNumber, true);
            }
        }));
    }

    private void UnsubscribeCallGroup(CallGroup callGroup)
    {
        // A group that was never subscribed is ignored.
        if (_callGroupSubscriptions.TryRemove(callGroup.CallGroupId, out IDisposable subscription))
        {
            subscription.Dispose();
        }
    }
}
