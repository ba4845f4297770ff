/*
 * Lists the mailboxes and binds the list's selection two way to SelectedMailbox. The view model
 * therefore knows the picked mailbox when TransferToVoicemailCommand runs, and it can preselect
 * one itself.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;

namespace CYTEREN.UI.Views.Dialogs.FloatingCallManager.Controls.OtherActions;

/// <summary>
/// Interaction logic for VoicemailActionMenuView.xaml
/// </summary>
public partial class VoicemailActionMenuView : ReactiveUserControl<VoicemailActionMenuViewModel>
{
    public VoicemailActionMenuView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel.Mailboxes, view => view.ListBoxMailboxes.ItemsSource)
                .DisposeWith(disposable);
            // A null SelectedMailbox leaves nothing selected in the list.
            this.Bind(ViewModel, viewModel => viewModel.SelectedMailbox, view => view.ListBoxMailboxes.SelectedItem)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.TransferToVoicemailCommand, view => view.ButtonTransferToVoicemail)
                .DisposeWith(disposable);
        });
    }
}
