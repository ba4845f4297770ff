/*
 * Checks that the credentials section calls the REST users service to change the password when
 * only a new password has been entered. Both sections are built directly and saved in order
 * through an IsChanged filter. The mock then verifies a single ChangePasswordAsync call.
 */
using CYTEREN.UI.ViewModels.Dialogs.Settings.Controls.UserAccount;
using NUnit.Framework;
using CYTEREN.Domain.Services.Configuration.Interfaces;
using Moq;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using CYTEREN.Domain.Services.Rest.Interfaces;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using CYTEREN.UI.ViewModels.Dialogs.Settings.UserAccount.Controls;

namespace CYTEREN.UI.UnitTests.Dialogs.Settings.Controls.UserAccount;

[TestFixture]
public class SettingsUserAccountCredentialsViewModelTests
{
    [Test]
    public async Task SaveAsync_OnlyNewPasswordEntered_CallsChangePasswordAsync()
    {
        // Given: the settings hold no credentials, so only the new password differs.
        SettingsManager.Load(new Mock<UI.Models.ISettings>().Object);
        // A loose mock: calls that were not set up return defaults, and each call is recorded for
        // the Verify below.
        var restUsersServiceMock = new Mock<IRestUsersService>();
        // The new and confirmed passwords match, so this section holds a complete password change.
        var changePasswordSection = new SettingsUserAccountChangePasswordViewModel { NewPassword = "newPassword", ConfirmNewPassword = "newPassword" };
        // The credentials section receives the change-password section and can read its new
        // password from it.
        var credentialsSection = new SettingsUserAccountCredentialsViewModel(changePasswordSection, restUsersServiceMock.Object);

        // When: the user account category saves the sections that report a change, in its order.
        foreach (var section in new SettingsSectionViewModel[] { changePasswordSection, credentialsSection }.Where(section => section.IsChanged()))
        {
            // Where is lazy, so the credentials section's IsChanged is checked only after the
            // change-password section has finished saving. Reordering the array, or evaluating the
            // filter before the loop, would check it at a different point.
            await section.SaveAsync();
        }

        // Then
        restUsersServiceMock.Verify(x => x.ChangePasswordAsync(It.IsAny<SecureString>()), Times.Once);
    }
}
