namespace CYTEREN.UI.UnitTests.Widgets;

/// <summary>
/// Fixture for ConferencesViewModel tests; it has no test cases yet.
/// </summary>
public class ConferencesViewModelTests
{
}
