/*
 * Declares an empty test class for the ringtone settings, with no tests.
 */
namespace CYTEREN.UI.UnitTests.Dialogs.Settings.Controls.Telephony;

public class SettingsTelephonyRingtonesViewModelTests {
}
