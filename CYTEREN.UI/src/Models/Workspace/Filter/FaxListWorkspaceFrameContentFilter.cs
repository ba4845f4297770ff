/*
 * Persists fax list filter choices for a frame, linked by its attribute to FaxListFilterViewModel.
 * New instances default to the last week and all groups, and Folder and IsAscending keep their
 * zero and false defaults until stored values replace them.
 */
using System;
using System.Xml.Serialization;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.UI.Models.Workspace.Info;
using CYTEREN.UI.ViewModels.Widgets.FaxList;

namespace CYTEREN.UI.Models.Workspace.Filter;

[Serializable]
[WorkspaceFrameContentFilter(typeof(FaxListFilterViewModel))]
public class FaxListWorkspaceFrameContentFilter : WorkspaceFrameContentFilter
{
    public FaxListWorkspaceFrameContentFilter()
    {
        TimeFilter = TimeFilter.LastWeek;
        GroupFilter = GroupFilter.All;
    }

    public TimeFilter TimeFilter { get; set; }
    public FaxFolder Folder { get; set; }
    public GroupFilter GroupFilter { get; set; }
    public bool IsAscending { get; set; }
}
