/*
 * Declares an empty test class for the hot key settings, with no tests.
 */
namespace CYTEREN.UI.UnitTests.Dialogs.Settings.Controls.Personalization;

public class SettingsPersonalizationHotKeysViewModelTests {
}
