/*
 * Persists the id of the web view a frame displays, linked to WebViewContentInfo by its attribute.
 */
using System;
using System.Xml.Serialization;
using CYTEREN.UI.ViewModels.Widgets.WebViews;

namespace CYTEREN.UI.Models.Workspace.Info;

[Serializable]
[WorkspaceFrameContentInfo(typeof(WebViewContentInfo))]
public class WebViewWorkspaceFrameContentInfo: WorkspaceFrameContentInfo
{
    public string? WebViewId { get; set; }
}
