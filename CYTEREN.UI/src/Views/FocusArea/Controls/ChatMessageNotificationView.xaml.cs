/*
 * Connects a chat message notification's view model to its controls. Clicking the chat name runs
 * the show-related-chat command, and two buttons remove the notification or send a chat message.
 * Text blocks show the time, title and message, and a text box edits the text held in
 * ChatMessageToSend. All bindings are made on activation and released with the activation
 * disposable.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using ReactiveUI;
using CYTEREN.UI.ViewModels.FocusArea.Controls;
using CYTEREN.UI.Views.FocusArea;
using CYTEREN.Utils;

namespace CYTEREN.UI.Views.FocusArea.Controls;

public partial class ChatMessageNotificationView : ReactiveUserControl<ChatMessageNotificationViewModel>
{
    public ChatMessageNotificationView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            // The preview event tunnels, so it is raised before the text block handles the press
            // itself. Each press is mapped to Unit so the command gets no event data, and
            // InvokeCommand skips the call while the command cannot execute.
            this.TextBlockChatName
                .Events().PreviewMouseLeftButtonDown
                .Select(_ => System.Reactive.Unit.Default)
                .InvokeCommand(this.ViewModel, viewModel => viewModel!.CommandShowRelatedChat)
                .DisposeWith(disposable);

            this.BindCommand(this.ViewModel,
                viewModel => viewModel.CommandRemoveNotification,
                view => view.ButtonRemoveNotification).DisposeWith(disposable);

            this.BindCommand(this.ViewModel,
                    viewModel => viewModel.CommandSendChatMessage,
                    view => view.ButtonSendChatMessage)
                .DisposeWith(disposable);
            
            this.OneWayBind(this.ViewModel,
                viewModel => viewModel!.Timestamp,
                view => view.TextBlockTime.Text,
                timestamp => timestamp.ToShortTimeString())
                .DisposeWith(disposable);
            
            // The title names who wrote the message.
            this.OneWayBind(this.ViewModel,
                    viewModel => viewModel!.Title,
                    view => view.TextBlockChatName.Text)
                .DisposeWith(disposable);

            this.OneWayBind(this.ViewModel,
                    viewModel => viewModel!.Message,
                    view => view.TextBlockMessage.Text)
                .DisposeWith(disposable);
            
            // The same message text also feeds the tool tip.
            this.OneWayBind(this.ViewModel,
                    viewModel => viewModel!.Message,
                    view => view.TextBlockMessage.ToolTip)
                .DisposeWith(disposable);

            // This is the only two-way binding: typing updates ChatMessageToSend, and changes made
            // to it in the view model show up in the box.
            this.Bind(this.ViewModel,
                    viewModel => viewModel!.ChatMessageToSend,
                    view => view.TextBoxSendMessage.Text)
                .DisposeWith(disposable);
            
        });
    }
}
