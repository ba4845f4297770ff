/*
 * Declares the redirections view model test class, which holds no tests.
 */
namespace CYTEREN.UI.UnitTests.Widgets;

public class RedirectionsViewModelTests
{
}
