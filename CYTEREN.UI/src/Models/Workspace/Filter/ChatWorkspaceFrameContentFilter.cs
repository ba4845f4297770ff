/*
 * Persists chat filter state, adding nothing beyond IsExpanded. The attribute links it to
 * ChatFilterViewModel.
 */
using System;
using CYTEREN.UI.Models.Workspace.Info;
using CYTEREN.UI.ViewModels.Widgets.Chat;

namespace CYTEREN.UI.Models.Workspace.Filter;

[Serializable]
[WorkspaceFrameContentFilter(typeof(ChatFilterViewModel))]
public class ChatWorkspaceFrameContentFilter : WorkspaceFrameContentFilter
{
}
