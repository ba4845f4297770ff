/*
 * Declares a public workspace tab view model test class with no members.
 */
namespace CYTEREN.UI.UnitTests.Workspace;

public class WorkspaceTabViewModelTests
{
}
