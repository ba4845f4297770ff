/*
 * Exposes the workspace tabs and the setup list's attachable widgets as DynamicData change-set
 * streams, and publishes the selected tab as a separate observable. A tab can be selected by its
 * view model, by its DefaultWorkspace value or by its id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DynamicData;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup.Controls;
using CYTEREN.UI.ViewModels.Workspace;

namespace CYTEREN.UI.Services.Interfaces;

/// <summary>
/// Holds the workspace tabs with their frames, the selected tab and the widgets that can be
/// placed in a workspace.
/// </summary>
public interface IWorkspaceService
{
    IObservable<WorkspaceViewModel> SelectedWorkspaceChanged { get; }

    IObservable<IChangeSet<WorkspaceViewModel>> Connect();

    IObservable<IChangeSet<WorkspaceSetupAttachableViewModel>> ConnectAttachable();

    /// <summary>
    /// The workspaces argument defaults to null. This is the only asynchronous member of the
    /// interface.
    /// </summary>
    Task InitializeWorkspacesAsync(IEnumerable<WorkspaceViewModel> workspaces = null);

    void SetSelectedWorkspace(WorkspaceViewModel workspace);

    void SetSelectedWorkspace(DefaultWorkspace defaultWorkspace);

    void SetSelectedWorkspace(string workspaceId);

    bool IsDefaultWorkspaceSelected(DefaultWorkspace defaultWorkspace);

    WorkspaceViewModel CreateWorkspace();

    void AddWorkspace(WorkspaceViewModel workspaceViewModel);

    void DeleteWorkspace(WorkspaceViewModel workspaceViewModel);

    void MovePosition(WorkspaceViewModel workspaceViewModel, WorkspaceMoveDirection workspaceMoveDirection);

    WorkspaceViewModel SearchWorkspaceViewModel(string workspaceId);

    /// <summary>
    /// SearchWidgets and InvokeOnFirst are generic over the widget type. InvokeOnFirst also takes
    /// an optional DefaultWorkspace, which is null by default.
    /// </summary>
    IEnumerable<T> SearchWidgets<T>() where T : class;

    void InvokeOnFirst<T>(Action<T> action, DefaultWorkspace? defaultWorkspace = null);

    void ResetAttachableActiveState();

    void SaveWorkspaces();
}
