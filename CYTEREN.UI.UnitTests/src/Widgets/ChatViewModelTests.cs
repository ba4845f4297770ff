/*
 * Declares an empty test class with no fields, setup or tests.
 */
namespace CYTEREN.UI.UnitTests.Widgets;

public class ChatViewModelTests
{
}
