/*
 * Declares an empty test class for the primary phone settings, with no tests.
 */
namespace CYTEREN.UI.UnitTests.Dialogs.Settings.Controls.Telephony;

public class SettingsTelephonyPrimaryPhoneViewModelTests {
}
