/*
 * An empty test class for the workspace setup visual view model. It declares no fields, setup or
 * test methods, so running it executes nothing. Any test added here has to create its own mocks
 * and view model.
 */
using Moq;
using NUnit.Framework;
using ReactiveUI;
using CYTEREN.Domain.Enums;
using CYTEREN.UI.Helpers.LayoutController.Grid.Converter;
using CYTEREN.UI.Helpers.LayoutController.Interfaces;
using CYTEREN.UI.Services.Applications.Interfaces;
using CYTEREN.UI.Services.EventService.Interfaces;
using CYTEREN.UI.Services.ResourceService.Interfaces;
using CYTEREN.UI.ViewModels;
using CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup.Controls;
using CYTEREN.UI.ViewModels.Workspace;
using CYTEREN.UI.ViewModels.Workspace.AttachableFrame;

namespace CYTEREN.UI.UnitTests.Dialogs.WorkspaceSetup.Controls;

public class WorkspaceSetupVisualViewModelTests
{
}
