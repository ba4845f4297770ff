using System;
using System.Collections.Generic;
using DynamicData;
using CYTEREN.UI.Models.WebViews;

namespace CYTEREN.UI.Services.Interfaces;

/// <summary>
/// Holds the configured web views (pages, call responses, door cameras) and runs call responses.
/// </summary>
public interface IWebViewService
{
    IObservable<IChangeSet<WebView>> Connect();

    T Get<T>(string id) where T : WebView;

    IEnumerable<WebView> GetOfType(WebViewType type);

    IEnumerable<WebView> GetExcept(WebViewType type);

    void Update(List<WebView> webViews, WebViewType type);

    void TriggerCallResponse(WebViewUrl webViewUrl, string peerNumber, bool isCallEvent);

    void SaveWebViews();
}
