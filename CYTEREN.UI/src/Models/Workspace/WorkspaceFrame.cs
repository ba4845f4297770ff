/*
 * Places one piece of content in a workspace grid by row, column, height and width. The filter and
 * info fields hold base types whose concrete subtypes survive serialization through XmlInclude.
 */
using System;
using System.Xml.Serialization;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.Models.Workspace.Info;

namespace CYTEREN.UI.Models.Workspace;

[Serializable]
public struct WorkspaceFrame
{
    public string Id { get; set; }
    public int Row { get; set; }
    public int Column { get; set; }
    public int Height { get; set; }
    public int Width { get; set; }
    public WorkspaceFrameContentType WorkspaceFrameContentType { get; set; }
    public WorkspaceFrameContentFilter WorkspaceFrameContentFilter { get; set; }
    public WorkspaceFrameContentInfo WorkspaceFrameContentInfo { get; set; }
}
