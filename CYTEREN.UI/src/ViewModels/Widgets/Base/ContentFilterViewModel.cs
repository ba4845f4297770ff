/*
 * Abstract base for widget filter view models, each exposing its workspace frame content filter.
 */
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Workspace.Filter;

namespace CYTEREN.UI.ViewModels.Widgets.Base;

public abstract class ContentFilterViewModel : DisposableReactiveObject
{
    public abstract WorkspaceFrameContentFilter WorkspaceFrameContentFilter { get; }
}
