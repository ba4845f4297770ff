/*
 * An empty fixture with no tests for ChatActionMenuViewModel.
 */
namespace CYTEREN.UI.UnitTests.Calls.Controls.OtherActions;

public class ChatActionMenuViewModelTests
{
   
}
