/*
 * Login window that closes itself once its view model reports a dialog result. On activation it
 * wires the login and cancel buttons to view-model commands, shows the login attempt as the login
 * button's loading indicator, and two-way binds the save-password and softphone check boxes. All
 * bindings end on deactivation.
 */
using System;
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.ViewModels.Dialogs;
using CYTEREN.UI.Views.Dialogs.Base;

namespace CYTEREN.UI.Views.Dialogs
{
  public partial class LoginView : ReactiveWindow<LoginViewModel>, IDialogView
  {
    public LoginView()
    {
      InitializeComponent();

      this.WhenActivated(disposable =>
      {
        // WhereNotNull skips the initial null, so closing waits until a command sets a result.
        ViewModel
          .WhenAnyValue(x => x.DialogResult)
          .WhereNotNull()
          .Subscribe(AvoidInternalRouting)
          .DisposeWith(disposable);

        this
          .BindCommand(ViewModel, viewModel => viewModel.SubmitAsyncCommand, view => view.ButtonLogin)
          .DisposeWith(disposable);

        this
          .BindCommand(ViewModel, viewModel => viewModel.CancelCommand, view => view.ButtonCancel)
          .DisposeWith(disposable);

        this.OneWayBind(ViewModel, viewModel => viewModel.TryToLogin, view => view.ButtonLogin.IsLoading)
          .DisposeWith(disposable);

        this.Bind(ViewModel, viewModel => viewModel.SavePassword, view => view.CheckBoxSavePassword.IsChecked)
          .DisposeWith(disposable);

        this.Bind(ViewModel, viewModel => viewModel.UseSoftPhone, view => view.CheckBoxUseSoftphone.IsChecked)
          .DisposeWith(disposable);

        // Mirrors the view model into DataContext, so XAML bindings resolve against it and follow
        // it if it is replaced.
        this
          .WhenAnyValue(x => x.ViewModel)
          .BindTo(this, x => x.DataContext)
          .DisposeWith(disposable);
      });
    }

    private void AvoidInternalRouting(DialogResult? dialogResult)
    {
      // True only for Primary and false for any other non-null result, then the window closes.
      DialogResult = dialogResult == CYTEREN.UI.Models.Dialogs.DialogResult.Primary;
      Close();
    }
  }
}
