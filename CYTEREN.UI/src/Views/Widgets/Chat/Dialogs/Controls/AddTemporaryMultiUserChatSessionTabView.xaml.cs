using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Widgets.Chat.Dialogs.Controls;

namespace CYTEREN.UI.Views.Widgets.Chat.Dialogs.Controls;

/// <summary>
/// Tab of the new chat dialog that starts a group chat with the chat participants ticked in the
/// list; the selected ones stay listed while filtering.
/// </summary>
public partial class AddTemporaryMultiUserChatSessionTabView : ReactiveUserControl<AddTemporaryMultiUserChatSessionTabViewModel>
{
    public AddTemporaryMultiUserChatSessionTabView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.Bind(ViewModel, viewModel => viewModel!.ChatParticipantFilterTerm, view => view.SearchTextBoxChatParticipantFilterTerm.Text)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel!.ChatSessionEntities, view => view.ItemsControlChatSessionEntities.ItemsSource)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel!.CommandCreateTemporaryMultiUserChat, view => view.ButtonCreateTemporaryMultiUserChat)
                .DisposeWith(disposable);
        });
    }
}
