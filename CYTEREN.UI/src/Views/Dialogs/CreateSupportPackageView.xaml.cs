/*
 * Window for the support-package form that closes itself once its view model reports a result. On
 * activation it binds the submit and cancel buttons to view-model commands, shows the creating
 * state as the submit button's loading indicator, and two-way binds the case id and comment
 * fields. Every binding is disposed on deactivation.
 */
using System;
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.ViewModels.Dialogs;
using CYTEREN.UI.Views.Dialogs.Base;

namespace CYTEREN.UI.Views.Dialogs
{
  public partial class CreateSupportPackageView : ReactiveWindow<CreateSupportPackageViewModel>, IDialogView
  {
    public CreateSupportPackageView()
    {
      InitializeComponent();

      this.WhenActivated(disposable =>
      {
        // Null results are filtered out, so the window closes only after a command sets a value.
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

        this.OneWayBind(ViewModel, viewModel => viewModel.IsCreating, view => view.ButtonSubmit.IsLoading)
          .DisposeWith(disposable);

        this.Bind(ViewModel, viewModel => viewModel.CaseId, view => view.TextBoxCaseId.Text)
          .DisposeWith(disposable);
        this.Bind(ViewModel, viewModel => viewModel.Comment, view => view.RichTextBoxComment.Text)
          .DisposeWith(disposable);
      });
    }

    private void AvoidInternalRouting(DialogResult? dialogResult)
    {
      // Only Primary maps to true; any other result reports false to the window's caller.
      DialogResult = dialogResult == CYTEREN.UI.Models.Dialogs.DialogResult.Primary;
      Close();
    }
  }
}
