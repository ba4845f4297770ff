/*
 * Binds the two password boxes two-way to the view model's new and confirmation password
 * properties, and shows the confirmation field's validation message in a text block.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using ReactiveUI.Validation.Extensions;
using CYTEREN.UI.ViewModels.Dialogs.Settings.UserAccount.Controls;

namespace CYTEREN.UI.Views.Dialogs.Settings.UserAccount.Controls;

public partial class SettingsUserAccountChangePasswordView
{
    public SettingsUserAccountChangePasswordView()
    {
        InitializeComponent();

        // These bindings belong to the activation scope, so they are disposed when the view
        // deactivates and rebuilt on the next activation.
        this.WhenActivated(disposable =>
        {
            this.Bind(ViewModel, viewModel => viewModel.NewPassword, view => view.PasswordBoxNewPassword.Password).DisposeWith(disposable);
            this.Bind(ViewModel, viewModel => viewModel.ConfirmNewPassword, view => view.PasswordBoxConfirmNewPassword.Password).DisposeWith(disposable);
            // The mismatch rule is on the confirmation field, so its message shows below it.
            this.BindValidation(ViewModel, viewModel => viewModel.ConfirmNewPassword, view => view.TextBlockConfirmNewPasswordInvalid.Text).DisposeWith(disposable);
        });
    }
}
