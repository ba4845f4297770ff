using System;
using System.Reactive.Disposables;
using ReactiveUI;
using ReactiveUI.Validation.Extensions;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.ViewModels.Dialogs;
using CYTEREN.UI.Views.Dialogs.Base;

namespace CYTEREN.UI.Views.Dialogs
{
  public partial class ChangePasswordRequiredView : ReactiveWindow<ChangePasswordRequiredViewModel>, IDialogView
  {
    /// <summary>
    /// Window for the new password that the server demands; it closes itself as soon as the view
    /// model sets a dialog result.
    /// </summary>
    public ChangePasswordRequiredView()
    {
      InitializeComponent();

      this.WhenActivated(disposable =>
      {
        ViewModel
          .WhenAnyValue(x => x.DialogResult)
          .WhereNotNull()
          .Subscribe(AvoidInternalRouting)
          .DisposeWith(disposable);

        this
          .BindCommand(ViewModel, viewModel => viewModel.SubmitAsyncCommand, view => view.ButtonSubmit)
          .DisposeWith(disposable);
        this
          .BindCommand(ViewModel, viewModel => viewModel.CancelCommand, view => view.ButtonCancel)
          .DisposeWith(disposable);

        // The submit button shows its loading state while the change request runs.
        this.OneWayBind(ViewModel, viewModel => viewModel.TryChangePassword, view => view.ButtonSubmit.IsLoading)
          .DisposeWith(disposable);

        // Each password field shows the messages of its failing rules.
        this.BindValidation(ViewModel, viewModel => viewModel.NewPassword, view => view.TextBlockNewPasswordInvalid.Text)
          .DisposeWith(disposable);
        this.BindValidation(ViewModel, viewModel => viewModel.ConfirmNewPassword, view => view.TextBlockConfirmNewPasswordInvalid.Text)
          .DisposeWith(disposable);

        // The password boxes bind in XAML against the view model as DataContext.
        this
          .WhenAnyValue(x => x.ViewModel)
          .BindTo(this, x => x.DataContext)
          .DisposeWith(disposable);
      });
    }

    /// <summary>
    /// Only Primary counts as confirmed.
    /// </summary>
    private void AvoidInternalRouting(DialogResult? dialogResult)
    {
      DialogResult = dialogResult == CYTEREN.UI.Models.Dialogs.DialogResult.Primary;
      Close();
    }
  }
}
