/*
 * Two-way binds the view model's host, login, password and two checkbox settings to this control's
 * inputs while it is activated, and mirrors the view model into DataContext.
 */
using ReactiveUI;
using System.Windows;
using System.Windows.Markup;
using System.Reactive.Disposables;
using CYTEREN.UI.ViewModels.Dialogs.Settings.UserAccount.Controls;

namespace CYTEREN.UI.Views.Dialogs.Settings.UserAccount.Controls;

public partial class SettingsUserAccountCredentialsView : ReactiveUserControl<SettingsUserAccountCredentialsViewModel>
{
    public SettingsUserAccountCredentialsView()
    {
        InitializeComponent();

        // Each binding is disposed with the activation scope, so deactivating the control tears
        // them down and the next activation builds them again.
        this.WhenActivated(disposable =>
        {
            this.Bind(ViewModel, viewModel => viewModel.NetworkHost, view => view.TextBoxNetworkHost.Text)
                .DisposeWith(disposable);
            
            this.Bind(ViewModel, viewModel => viewModel.LoginId, view => view.TextBoxLoginId.Text)
                .DisposeWith(disposable);
            
            this.Bind(ViewModel, viewModel => viewModel.Password, view => view.PasswordBoxCurrentPassword.Password)
                .DisposeWith(disposable);
            
            this.Bind(ViewModel, viewModel => viewModel.SavePassword, view => view.CheckBoxSavePassword.IsChecked)
                .DisposeWith(disposable);
            
            this.Bind(ViewModel, viewModel => viewModel.StartAutomatically, view => view.CheckBoxStartAutomatically.IsChecked)
                .DisposeWith(disposable);
            
            // Keeps DataContext following ViewModel, so any XAML bindings resolve against the same
            // view model as these code bindings.
            this.WhenAnyValue(x => x.ViewModel)
               .BindTo(this, x => x.DataContext)
               .DisposeWith(disposable);
        });
    }
}
