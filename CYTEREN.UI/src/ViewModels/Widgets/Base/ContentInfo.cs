/*
 * Abstract base for widget content info, each exposing its workspace frame content info.
 */
using CYTEREN.UI.Models.Workspace.Info;

namespace CYTEREN.UI.ViewModels.Widgets.Base;

public abstract class ContentInfo
{
    public abstract WorkspaceFrameContentInfo WorkspaceFrameContentInfo { get; }
}
