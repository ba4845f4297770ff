/*
 * An empty test class for the workspace setup frame view model. It declares no fields, setup or
 * test methods, so running it executes nothing. Any test added here has to create its own mocks
 * and view model.
 */
using Moq;
using NUnit.Framework;
using CYTEREN.Domain.Enums;
using CYTEREN.UI.Factories.Workspace;
using CYTEREN.UI.Factories.Workspace.Interfaces;
using CYTEREN.UI.Helpers.LayoutController.Interfaces;
using CYTEREN.UI.Services.Applications.Interfaces;
using CYTEREN.UI.Services.ResourceService.Interfaces;
using CYTEREN.UI.ViewModels;
using CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup;
using CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup.Controls;
using CYTEREN.UI.ViewModels.Workspace;
using CYTEREN.UI.ViewModels.Workspace.AttachableFrame;

namespace CYTEREN.UI.UnitTests.Dialogs.WorkspaceSetup.Controls;

public class WorkspaceSetupFrameViewModelTests
{
}
