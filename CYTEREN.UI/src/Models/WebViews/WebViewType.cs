/*
 * Names the kinds of configured web view, which IWebViewService filters by type in GetOfType and
 * GetExcept.
 */
namespace CYTEREN.UI.Models.WebViews;

public enum WebViewType
{
    Url,
    CallResponse,
    DoorCamera,
    Website,
    Browser
}
