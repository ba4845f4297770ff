/*
 * Describes one kind of item that can be attached to a workspace frame: its title, icon, content
 * type, group, kind, associated filter and info types, and default and minimal sizes. Because it
 * is a struct, each assignment copies it, so editing a copy leaves the original unchanged.
 */
using System;
using System.Windows;
using CYTEREN.UI.Controls;
using CYTEREN.UI.ViewModels.Pages.WorkspacePages;
using CYTEREN.UI.ViewModels.Widgets.WebViews;
using CYTEREN.UI.Views.Widgets.Queue;
using CYTEREN.UI.Views.Widgets.WebViews;

namespace CYTEREN.UI.Models.Workspace;

public struct AttachableInfo
{
    public string Title { get; set; }
    public Uri IconUri { get; set; }

    public WorkspaceFrameContentType WorkspaceFrameContentType { get; set; }
    public AttachableGroup AttachableGroup { get; set; }
    public AttachableType AttachableType { get; set; }

    public Type WorkspaceFrameContentFilterType { get; set; }
    public Type WorkspaceFrameContentInfoType { get; set; }

    public int DefaultHeight { get; set; }
    public int DefaultWidth { get; set; }

    public int MinimalHeight { get; set; }
    public int MinimalWidth { get; set; }
}
