/*
 * Lets the user type and send a chat message. The text box is bound two way to ChatMessageToSend,
 * so the view model holds the typed text when CommandSendMessage runs. Resetting that property
 * also clears the box.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;

namespace CYTEREN.UI.Views.Dialogs.FloatingCallManager.Controls.OtherActions;

/// <summary>
/// Interaction logic for ChatActionMenuView.xaml
/// </summary>
public partial class ChatActionMenuView : ReactiveUserControl<ChatActionMenuViewModel>
{
    public ChatActionMenuView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.Bind(ViewModel, viewModel => viewModel.ChatMessageToSend, view => view.TextBoxChatMessage.Text)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.CommandSendMessage, view => view.ButtonSendMessage)
                .DisposeWith(disposable);
        });
    }
}
