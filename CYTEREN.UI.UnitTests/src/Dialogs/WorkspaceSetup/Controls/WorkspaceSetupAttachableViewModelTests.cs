/*
 * An empty test class for the workspace setup attachable view model. It declares no fields, setup
 * or test methods, so the runner reports no tests for it.
 */
using NUnit.Framework;
using CYTEREN.Domain.Enums;
using CYTEREN.UI.Factories.Workspace;
using CYTEREN.UI.Services.Applications.Interfaces;
using CYTEREN.UI.Services.ResourceService.Interfaces;
using CYTEREN.UI.ViewModels;
using CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup;
using CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup.Controls;
using CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup.Interfaces;
using CYTEREN.UI.ViewModels.Workspace;

namespace CYTEREN.UI.UnitTests.Dialogs.WorkspaceSetup.Controls;

public class WorkspaceSetupAttachableViewModelTests
{

}
