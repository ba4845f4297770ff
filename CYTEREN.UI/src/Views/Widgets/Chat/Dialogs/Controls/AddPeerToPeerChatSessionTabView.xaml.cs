using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Widgets.Chat.Dialogs.Controls;

namespace CYTEREN.UI.Views.Widgets.Chat.Dialogs.Controls;

/// <summary>
/// Tab of the new chat dialog that lists the chat participants, filtered by the typed name; a click
/// on one opens the chat with that participant.
/// </summary>
public partial class AddPeerToPeerChatSessionTabView : ReactiveUserControl<AddPeerToPeerChatSessionTabViewModel>
{
    public AddPeerToPeerChatSessionTabView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.Bind(ViewModel, viewModel => viewModel!.UserFilterTerm, view => view.SearchTextBoxUserFilterTerm.Text)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel!.ChatSessionEntities, view => view.ItemsControlChatSessionEntities.ItemsSource)
                .DisposeWith(disposable);
        });
    }
}
