/*
 * Declares an empty test class for the personalization display settings, with no tests.
 */
namespace CYTEREN.UI.UnitTests.Dialogs.Settings.Controls.Personalization;

public class SettingsPersonalizationDisplayViewModelTests {
}
