/*
 * Stores settings for a URL web view shown through WebViewUrlViewModel. The Reactive attributes
 * make ReactiveUI.Fody generate change notification for Title and Url only. The remaining
 * properties, including the call filters and call state, are stored without notification.
 */
using System;
using ReactiveUI.Fody.Helpers;
using CYTEREN.UI.ViewModels.Widgets.WebViews;

namespace CYTEREN.UI.Models.WebViews;

[Serializable]
public class WebViewUrl : WebView
{
    public override string Id { get; set; }

    [Reactive]
    public override string Title { get; set; }

    [Reactive]
    public override string Url { get; set; }

    public override WebViewDisplayType DisplayType { get; set; }
    public override WebViewType WebViewType { get; set; }
    public override Type ContentType => typeof(WebViewUrlViewModel);
    public string? CallResponseUrl { get; set; }
    public string? CallIdFilter { get; set; }
    public bool ShowInCallMenu { get; set; }
    public bool ExecuteHidden { get; set; }
    public WebViewCallState CallState { get; set; }
    public WebViewCallDirection CallDirection { get; set; }
}
