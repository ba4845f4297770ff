using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.ViewModels.Widgets.Chat.Dialogs;
using CYTEREN.UI.Views.Dialogs.Base;

namespace CYTEREN.UI.Views.Widgets.Chat.Dialogs;

/// <summary>
/// Dialog that starts a chat: one tab per way of starting it (with a contact, or with a group).
/// </summary>
public partial class AddChatSessionView : IDialogView
{
    public AddChatSessionView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            // The window closes once the view model has a result, which opening a chat sets.
            this.ViewModel.WhenAnyValue(x => x.DialogResult)
                .WhereNotNull()
                .Subscribe(CloseWithResult)
                .DisposeWith(disposable);

            this.BindCommand(this.ViewModel, viewModel => viewModel.CancelCommand, view => view.ButtonCancel)
                .DisposeWith(disposable);

            // The tabs are built by the XAML bindings.
            this.WhenAnyValue(x => x.ViewModel)
                .BindTo(this, x => x.DataContext)
                .DisposeWith(disposable);
        });
    }

    private void CloseWithResult(DialogResult? dialogResult)
    {
        DialogResult = dialogResult == Models.Dialogs.DialogResult.Primary;
        Close();
    }
}
