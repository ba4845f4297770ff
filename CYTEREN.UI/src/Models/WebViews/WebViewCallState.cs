namespace CYTEREN.UI.Models.WebViews;

/// <summary>
/// The call state on which a call response web view is run.
/// </summary>
public enum WebViewCallState
{
    Ringing,
    Active,
    Hangup
}
