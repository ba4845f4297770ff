using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Widgets.Chat.Dialogs.Controls;

namespace CYTEREN.UI.Views.Widgets.Chat.Dialogs.Controls;

/// <summary>
/// One chat participant in the new chat dialog; clicking it opens the chat with them.
/// </summary>
public partial class AddPeerToPeerChatSessionEntityFieldView : ReactiveUserControl<AddPeerToPeerChatSessionEntityFieldViewModel>
{
    public AddPeerToPeerChatSessionEntityFieldView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel!.DisplayName, view => view.TextBlockDisplayName.Text)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel!.CommandOpenChatSession, view => view.ButtonOpenChatSession)
                .DisposeWith(disposable);
        });
    }
}
