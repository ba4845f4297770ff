/*
 * Persists call list filter choices for a frame, linked by its attribute to
 * CallListFilterViewModel. New instances default to the last month and all groups. Folder and
 * IsAscending keep their zero and false defaults, and XmlSerializer overwrites any of these when
 * they are stored.
 */
using System;
using System.Xml.Serialization;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.UI.Models.Workspace.Info;
using CYTEREN.UI.ViewModels.Widgets.CallList;

namespace CYTEREN.UI.Models.Workspace.Filter;

[Serializable]
[WorkspaceFrameContentFilter(typeof(CallListFilterViewModel))]
public class CallListWorkspaceFrameContentFilter : WorkspaceFrameContentFilter
{
    public CallListWorkspaceFrameContentFilter()
    {
        TimeFilter = TimeFilter.LastMonth;
        GroupFilter = GroupFilter.All;
    }

    public TimeFilter TimeFilter { get; set; }
    public CallFolder Folder { get; set; }
    public GroupFilter GroupFilter { get; set; }
    public bool IsAscending { get; set; }
}
