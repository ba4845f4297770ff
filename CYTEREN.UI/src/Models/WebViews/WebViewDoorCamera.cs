/*
 * Stores settings for a door camera web view shown through WebViewDoorCameraViewModel. All of its
 * properties are plain auto-properties, so changing them raises no change notification.
 */
using System;
using CYTEREN.UI.ViewModels.Widgets.WebViews;

namespace CYTEREN.UI.Models.WebViews;

[Serializable]
public class WebViewDoorCamera : WebView
{
    public override string Id { get; set; }
    public override string Title { get; set; }
    public override string Url { get; set; }
    public override WebViewDisplayType DisplayType { get; set; }
    public override WebViewType WebViewType { get; set; }
    public override Type ContentType => typeof(WebViewDoorCameraViewModel);
}
