/*
 * Holds a workspace's display state for the UI, copied once from an IWorkspace together with its
 * frame view models. Title, selection, position and the frame list raise change notifications. The
 * id, icon, deletability and default-workspace marker are fixed after construction.
 */
using System.Collections.Generic;
using ReactiveUI.Fody.Helpers;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Various;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.Workspace
{
    public class WorkspaceViewModel : ReactiveUI.ReactiveObject
    {
        public string Id { get; }
        public System.Uri Icon { get; }
        public bool Deletable { get; }
        public DefaultWorkspace DefaultWorkspace { get; }
        [Reactive]
        public string Title { get; set; }
        [Reactive]
        public bool Selected { get; set; }
        [Reactive]
        public int Position { get; set; }
        [Reactive]
        public List<WorkspaceFrameViewModel> WorkspaceFrames { get; set; }
        public WorkspaceViewModel(
                    IWorkspace workspace,
                    List<WorkspaceFrameViewModel> workspaceFrames)
        {
            // A null or empty workspace id is replaced with a new base64-encoded GUID, so every
            // view model has an id. The generated id is kept only here, not written to the
            // workspace.
            Id = string.IsNullOrEmpty(workspace.Id) ? CommonUtils.GetBase64EncodedGuid() : workspace.Id;
            Icon = ImageManager.GetIconUri(workspace.Icon, false);
            Position = workspace.Position;
            Deletable = workspace.Deletable;
            DefaultWorkspace = workspace.DefaultWorkspace;
            Title = workspace.Title;
            Selected = workspace.Selected;
            WorkspaceFrames = workspaceFrames;
        }
    }
}
