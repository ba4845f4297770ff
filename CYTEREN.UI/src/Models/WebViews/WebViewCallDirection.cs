namespace CYTEREN.UI.Models.WebViews;

/// <summary>
/// The calls a call response web view is run for; Both takes incoming and outgoing calls.
/// </summary>
public enum WebViewCallDirection
{
    Both,
    Incoming,
    Outgoing
}
