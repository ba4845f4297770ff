/*
 * An empty test class for the telephony display number settings view model.
 */
using CYTEREN.UI.ViewModels.Dialogs.Settings.Controls.Telephony;
using NUnit.Framework;

namespace CYTEREN.UI.UnitTests.Dialogs.Settings.Controls.Telephony;

public class SettingsTelephonyDisplayNumberViewModelTests
{
}
