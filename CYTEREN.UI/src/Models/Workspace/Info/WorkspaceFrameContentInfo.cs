/*
 * Empty base for per-frame info, and XmlInclude lets both listed subtypes round-trip through it.
 */
using System;
using System.Xml.Serialization;

namespace CYTEREN.UI.Models.Workspace.Info;

[Serializable]
[XmlInclude(typeof(WebViewWorkspaceFrameContentInfo))]
[XmlInclude(typeof(QueueWorkspaceFrameContentInfo))]
public class WorkspaceFrameContentInfo
{
}
