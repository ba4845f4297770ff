/*
 * Code-behind for the manual-participant dialog. On activation it binds the submit and cancel
 * buttons to the view model's commands and keeps the phone number box and the view model in sync
 * both ways. It closes the window once the view model reports a dialog result, and all
 * subscriptions are disposed when the view deactivates.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using ReactiveUI;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.ViewModels.Widgets.Conferences.Dialogs;
using CYTEREN.UI.Views.Dialogs.Base;

namespace CYTEREN.UI.Views.Widgets.Conferences.Dialogs;

/// <summary>
/// Interaktionslogik für AddParticipantManuallyView.xaml
/// </summary>
public partial class AddParticipantManuallyView : IDialogView
{
    public AddParticipantManuallyView()
    {
        InitializeComponent();
        
        this.WhenActivated(disposable =>
        {
            // Null results are filtered out, so only a result set by a command closes the window.
            this.ViewModel.WhenAnyValue(x => x.DialogResult)
                .WhereNotNull()
                .Subscribe(CloseWithResult)
                .DisposeWith(disposable);
            
            this.BindCommand(this.ViewModel, viewModel => viewModel.SubmitAsyncCommand, view => view.ButtonSubmit).DisposeWith(disposable);
            this.BindCommand(this.ViewModel, viewModel => viewModel.CancelCommand, view => view.ButtonCancel).DisposeWith(disposable);
            
            this.Bind(this.ViewModel, viewModel => viewModel.PhoneNumber, view => view.TextBoxPhoneNumber.Text).DisposeWith(disposable);
            
            
            // DataContext follows the view model so that bindings declared in XAML resolve against
            // it.
            this.WhenAnyValue(x => x.ViewModel)
                .BindTo(this, x => x.DataContext)
                .DisposeWith(disposable);
        });
    }

    /// <summary>
    /// Primary maps to true and every other result to false before the window closes.
    /// </summary>
    private void CloseWithResult(DialogResult? dialogResult)
    {
        DialogResult = dialogResult == Models.Dialogs.DialogResult.Primary;
        Close();
    }
}
