/*
 * Declares the function keys view model test class, which holds no tests.
 */
namespace CYTEREN.UI.UnitTests.Widgets;

public class FunctionKeysViewModelTests
{
}
