/*
 * Persists which queue a frame shows, by queue id, account id and name, linked to QueueContentInfo
 * by its attribute.
 */
using System;
using System.Xml.Serialization;
using CYTEREN.UI.ViewModels.Widgets.Queue;

namespace CYTEREN.UI.Models.Workspace.Info;

[Serializable]
[WorkspaceFrameContentInfo(typeof(QueueContentInfo))]
public class QueueWorkspaceFrameContentInfo : WorkspaceFrameContentInfo
{
    public int QueueId { get; set; }
    public int QueueAccountId { get; set; }
    public string? QueueName { get; set; }
}
