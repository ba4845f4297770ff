/*
 * Base type for per-frame filter state. The XmlInclude list lets XmlSerializer read and write each
 * listed subtype through this base type, so a new subtype needs its own entry here.
 */
using System;
using System.Xml.Serialization;

namespace CYTEREN.UI.Models.Workspace.Filter;

[Serializable]
[XmlInclude(typeof(AddressBookWorkspaceFrameContentFilter))]
[XmlInclude(typeof(FaxListWorkspaceFrameContentFilter))]
[XmlInclude(typeof(CallListWorkspaceFrameContentFilter))]
[XmlInclude(typeof(ChatWorkspaceFrameContentFilter))]
[XmlInclude(typeof(VoiceListWorkspaceFrameContentFilter))]
public class WorkspaceFrameContentFilter
{
    public bool IsExpanded { get; set; }
}
