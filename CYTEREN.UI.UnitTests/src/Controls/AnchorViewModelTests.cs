/*
 * Declares an empty test class for the anchor view model, with no tests.
 */
namespace CYTEREN.UI.UnitTests.Controls;

public class AnchorViewModelTests {
}
