/*
 * An empty test class for the workspace setup dialog view model; it declares no members, so no
 * tests run.
 */
using CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup;
using NUnit.Framework;
using CYTEREN.Domain.Services.Configuration.Interfaces;
using Moq;
using CYTEREN.Domain.Enums;
using de.cyteren.integration.uci.java.v30.management.workspace;

namespace CYTEREN.UI.UnitTests.Dialogs.WorkspaceSetup;

public class WorkspaceSetupViewModelTests
{

}
