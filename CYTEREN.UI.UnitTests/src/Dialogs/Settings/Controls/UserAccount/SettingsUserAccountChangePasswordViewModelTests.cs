/*
 * An empty test class for the settings change-password section view model.
 */
using CYTEREN.UI.ViewModels.Dialogs.Settings.Controls.UserAccount;
using NUnit.Framework;

namespace CYTEREN.UI.UnitTests.Dialogs.Settings.Controls.UserAccount;

public class SettingsUserAccountChangePasswordViewModelTests
{
}
