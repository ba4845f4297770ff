/*
 * Class-only attribute that records, in FilterType, the view model type paired with a filter
 * class.
 */
using System;

namespace CYTEREN.UI.Models.Workspace.Filter;

[AttributeUsage(AttributeTargets.Class)]
public class WorkspaceFrameContentFilterAttribute : Attribute
{
    public Type FilterType { get; }

    public WorkspaceFrameContentFilterAttribute(Type filterType)
    {
        FilterType = filterType;
    }
}
