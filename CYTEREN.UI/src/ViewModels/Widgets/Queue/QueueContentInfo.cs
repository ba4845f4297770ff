/*
 * Wraps the stored queue frame info. The constructor copies its queue id, account id and name into
 * settable properties, and the WorkspaceFrameContentInfo getter writes the current values back
 * into that same instance before returning it.
 */
using CYTEREN.UI.Models.Workspace.Info;
using CYTEREN.UI.ViewModels.Widgets.Base;

namespace CYTEREN.UI.ViewModels.Widgets.Queue
{
    /// <summary>
    /// Which queue a queue widget shows; it keeps the frame's stored info and writes its values
    /// back on every read.
    /// </summary>
    public class QueueContentInfo : ContentInfo
    {
        private readonly QueueWorkspaceFrameContentInfo _workspaceFrameContentInfo;

        public int QueueId { get; set; }
        public int QueueAccountId { get; set; }
        public string QueueName { get; set; }

        public override WorkspaceFrameContentInfo WorkspaceFrameContentInfo
        {
            get
            {
                // Every read syncs the values. For example, if QueueId was set to 7 after
                // construction, the stored info holds 7 once this getter runs; the stored instance
                // itself is returned, not a copy.
                _workspaceFrameContentInfo.QueueId = QueueId;
                _workspaceFrameContentInfo.QueueAccountId = QueueAccountId;
                _workspaceFrameContentInfo.QueueName = QueueName;

                return _workspaceFrameContentInfo;
            }
        }

        public QueueContentInfo(QueueWorkspaceFrameContentInfo workspaceFrameContentInfo)
        {
            _workspaceFrameContentInfo = workspaceFrameContentInfo;

            QueueId = workspaceFrameContentInfo.QueueId;
            QueueAccountId = workspaceFrameContentInfo.QueueAccountId;
            QueueName = workspaceFrameContentInfo.QueueName;
        }
    }
}
