/*
 * Holds tests for two dialog view models and one fixture with no members. The first test feeds
 * FloatingCallManagerViewModel from a mocked phone service whose Connect returns the change-set
 * stream of a DynamicData source list. It runs on a virtual-time scheduler and checks the call
 * groups the view model built. The second test runs LoginViewModel through a mocked login in which
 * the server asks for a password change and the user cancels that dialog. It then verifies how
 * often login and logout are called. SendFaxViewModelTests declares no tests.
 */
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls;
using CYTEREN.Domain.Services.Phone.Interfaces;
using System;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using DynamicData;
using CYTEREN.Domain.Models.Calls;
using ReactiveUI.Testing;
using de.cyteren.integration.uci.java.v30.types;
using ReactiveUI;
using System.Reactive.Linq;
using CYTEREN.UI.Extensions;
using CYTEREN.Domain.Models.Uci.Group;
using CYTEREN.Domain.Services.Uci.Interfaces;
using System.Threading.Tasks;
using CYTEREN.Domain.Models;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Various;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Dialogs;

namespace CYTEREN.UI.UnitTests.Dialogs;

[TestFixture]
public class CallNotificationViewModelTests
{
    [Test]
    public void ConnectToPhoneServiceCallGroups_UpdatesCallNotificationViewModelCallGroups_ReturnsCountOne()
    {
        // With makes the TestScheduler ReactiveUI's main-thread and task-pool scheduler inside the
        // lambda, so scheduled work runs only when the test advances the clock.
        new TestScheduler().With(scheduler =>
        {
            // Give
            SourceList<CallGroup> callGroups = new();
            // The group is added before the view model connects, so it arrives in the first change
            // set and not as a later update.
            callGroups.Add(new CallGroup(new Call(), String.Empty));

            var phoneService = new Mock<IPhoneService>();
            // The mock hands out the list's live change-set stream, so the view model sees the
            // group that was added first.
            phoneService.Setup(x => x.Connect()).Returns(callGroups.Connect());

            var viewModel = new FloatingCallManagerViewModel(phoneService.Object, scheduler);

            // Advancing to tick 1 runs whatever the view model queued on the scheduler up to then;
            // the expected count of one is the single preloaded group.
            scheduler.AdvanceTo(1);

            // Then
            Assert.That(viewModel.CallGroups, Has.Count.EqualTo(1));
        });
    }
}

[TestFixture]
public class LoginViewModelTests
{
    [Test]
    public async Task SubmitAsyncCommand_PasswordChangeCancelled_DoesNotLoginWithNewPassword()
    {
        // Given: the server demands a password change at the first login only.
        SettingsManager.Load(new Mock<ISettings>().Object);
        var uciConnectionServiceMock = new Mock<IUciConnectionService>();
        var uciAccountServiceMock = new Mock<IUciAccountService>();
        var dialogServiceMock = new Mock<IDialogService>();
        var autoProvServiceMock = new Mock<IAutoProvService>();
        // A stream that never emits, so the view model gets no auto-provisioning updates during
        // the test.
        autoProvServiceMock.Setup(x => x.AutoProvInfoChanged).Returns(Observable.Never<AutoProvInfo?>());
        uciConnectionServiceMock.Setup(x => x.ServerVersion).Returns(new Version(8, 0));
        // The first call yields true and the second false, so a password change is demanded only
        // on the first login.
        uciAccountServiceMock.SetupSequence(x => x.GetPasswordChangeRequiredAsync()).ReturnsAsync(true).ReturnsAsync(false);
        // The user types a new password and then cancels the dialog.
        dialogServiceMock.Setup(x => x.OpenDialogAsync(It.IsAny<ChangePasswordRequiredViewModel>(), It.IsAny<IDialogOwner>(), It.IsAny<bool>()))
            .Callback<ChangePasswordRequiredViewModel, IDialogOwner, bool>((viewModel, _, _) => viewModel.NewPassword = "newPassword")
            .ReturnsAsync(DialogResult.Secondary);
        // The object initializer sets Password after the constructor has run; the first
        // constructor argument is null.
        var loginViewModel = new LoginViewModel(null, uciConnectionServiceMock.Object, uciAccountServiceMock.Object, dialogServiceMock.Object, autoProvServiceMock.Object)
        {
            Password = "oldPassword"
        };
        // This setup comes after construction because the callback captures loginViewModel. Each
        // Login call pushes a connected event into the view model at once, taking the place of the
        // server's reply.
        uciConnectionServiceMock.Setup(x => x.Login(It.IsAny<ConnectionSettings>()))
            .Callback(() => loginViewModel.OnEventReceived(new UciConnectionStateEvent { UciConnected = true }));

        // When
        await loginViewModel.SubmitAsyncCommand.Execute();

        // Then: no second login with the unset password; the session is logged out instead.
        uciConnectionServiceMock.Verify(x => x.Login(It.IsAny<ConnectionSettings>()), Times.Once);
        // After the cancelled password change, Logout must run exactly once, and with the argument
        // true.
        uciConnectionServiceMock.Verify(x => x.Logout(true), Times.Once);
        // Null means the view model set no dialog result after the cancelled change.
        Assert.That(loginViewModel.DialogResult, Is.Null);
    }
}

public class SendFaxViewModelTests
{

}
