/*
 * Abstract base for configured web views. XmlInclude lets XmlSerializer write and read both
 * derived types through a WebView-typed reference, and ContentType names the view model used to
 * display each one.
 */
using System;
using System.Xml.Serialization;
using ReactiveUI;

namespace CYTEREN.UI.Models.WebViews;

[Serializable]
[XmlInclude(typeof(WebViewUrl))]
[XmlInclude(typeof(WebViewDoorCamera))]
public abstract class WebView : ReactiveObject
{
    public abstract string Id { get; set; }
    public abstract string Title { get; set; }
    public abstract string Url { get; set; }
    public abstract WebViewDisplayType DisplayType { get; set; }
    public abstract WebViewType WebViewType { get; set; }

    public abstract Type ContentType { get; }
}
