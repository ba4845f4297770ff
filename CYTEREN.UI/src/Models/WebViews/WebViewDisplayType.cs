namespace CYTEREN.UI.Models.WebViews;

/// <summary>
/// Where a web view's page is shown or its call response is run.
/// </summary>
public enum WebViewDisplayType
{
    Widget,
    Browser,
    WebRequest,
    CommandLine
}
