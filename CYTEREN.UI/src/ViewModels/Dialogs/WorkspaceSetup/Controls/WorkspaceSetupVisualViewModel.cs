/*
 * Acts as the grid visual for a setup frame, showing the frame's title, icon and attachable type.
 * DetachCommand calls the frame's DetachVisual, which raises the frame's detach event.
 */
using System.Reactive.Linq;
using System.Windows.Input;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.UI.Controls;
using System;

namespace CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup.Controls
{
    /// <summary>
    ///     Current visual viewmodel for the ExtendedGridView Column
    /// </summary>
    public class WorkspaceSetupVisualViewModel : ReactiveObject, IExtendedGridVisual
    {
        public string         Title          { get; }
        public Uri            IconUri        { get; }
        public AttachableType AttachableType { get; }
        public bool           IsLocked       { get; set; }

        /// <summary>
        /// Unlike IsLocked, this property raises change notifications.
        /// </summary>
        [Reactive] public bool IsAdjusting { get; set; }
        
        public ICommand DetachCommand { get; }

        public WorkspaceSetupVisualViewModel(WorkspaceSetupFrameViewModel workspaceSetupFrame)
        {
            Title          = workspaceSetupFrame.Title;
            IconUri        = workspaceSetupFrame.IconUri;
            AttachableType = workspaceSetupFrame.AttachableType;

            // Observable.Return emits one value, so whether detaching is allowed is fixed at
            // creation. The command is disabled for SingleInstance attachables.
            DetachCommand = ReactiveCommand.Create(workspaceSetupFrame.DetachVisual,
                                                   Observable.Return(workspaceSetupFrame.AttachableType != AttachableType.SingleInstance));
        }
    }
}
