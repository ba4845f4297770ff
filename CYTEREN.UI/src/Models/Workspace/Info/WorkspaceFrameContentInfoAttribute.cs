/*
 * Class-only attribute that records, in InfoType, the type paired with a frame info class.
 */
using System;

namespace CYTEREN.UI.Models.Workspace.Info;

[AttributeUsage(AttributeTargets.Class)]
public class WorkspaceFrameContentInfoAttribute: Attribute
{
    public Type InfoType { get; }

    public WorkspaceFrameContentInfoAttribute(Type infoType)
    {
        InfoType = infoType;
    }
}
