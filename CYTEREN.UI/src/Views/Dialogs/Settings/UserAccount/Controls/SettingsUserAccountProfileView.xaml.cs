/*
 * Binds the profile form to its view model while active. The avatar image follows the view model
 * one way, the edit and delete avatar buttons run its commands, first name, last name and e-mail
 * are bound two-way, and CanEditEmail switches the e-mail box on or off.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.Settings.UserAccount.Controls;

namespace CYTEREN.UI.Views.Dialogs.Settings.UserAccount.Controls;

/// <summary>
/// The own user's avatar, name and e-mail; the e-mail is read-only where the login does not allow
/// editing it.
/// </summary>
public partial class SettingsUserAccountProfileView : ReactiveUserControl<SettingsUserAccountProfileViewModel>
{
    public SettingsUserAccountProfileView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel.Avatar, view => view.ImageAvatar.ImageSource)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel.EditAvatarCommand, view => view.ButtonEditAvatar)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.DeleteAvatarCommand, view => view.ButtonDeleteAvatar)
                .DisposeWith(disposable);

            this.Bind(ViewModel, viewModel => viewModel.FirstName, view => view.TextBoxFirstName.Text)
                .DisposeWith(disposable);
            this.Bind(ViewModel, viewModel => viewModel.LastName, view => view.TextBoxLastName.Text)
                .DisposeWith(disposable);
            // The e-mail stays bound two-way even when the box is disabled; disabling only stops
            // typing, and changes made in the view model still show.
            this.Bind(ViewModel, viewModel => viewModel.Email, view => view.TextBoxEmail.Text)
                .DisposeWith(disposable);
            // Only the view model decides whether the box is editable; this binding never writes
            // back.
            this.OneWayBind(ViewModel, viewModel => viewModel.CanEditEmail, view => view.TextBoxEmail.IsEnabled)
                .DisposeWith(disposable);
        });
    }
}
