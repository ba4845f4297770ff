/*
 * Binds one search-hit message on activation: sender name, time, text and side. A file message's
 * text is shown in italics. Each binding is disposed with the activation, like the other chat
 * views.
 */
using System.Reactive.Disposables;
using System.Windows;
using ReactiveUI;
using CYTEREN.UI.Models.Chat;
using CYTEREN.UI.ViewModels.Widgets.Chat.Controls;

namespace CYTEREN.UI.Views.Widgets.Chat.Controls;

/// <summary>
/// One message found by the chat search; a file message shows its file link in italics.
/// </summary>
public partial class ChatSearchResultMessageView : ReactiveUserControl<ChatSearchResultMessageViewModel>
{
    public ChatSearchResultMessageView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel!.Name, view => view.TextBlockName.Text)
                .DisposeWith(disposable);

            // Formats the value as two-digit hours and minutes with an escaped colon, e.g. 09:05.
            this.OneWayBind(ViewModel, viewModel => viewModel!.Time, view => view.TextBlockTime.Text,
                    time => time.ToString(@"hh\:mm"))
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel!.MessageText, view => view.TextBlockMessageText.Text)
                .DisposeWith(disposable);

            // Only the File type is italic; Default and any other type stay normal.
            this.OneWayBind(ViewModel, viewModel => viewModel!.ChatMessageTextType, view => view.TextBlockMessageText.FontStyle,
                    type => type == ChatMessageTextType.File ? FontStyles.Italic : FontStyles.Normal)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel!.Outbound, view => view.HorizontalAlignment,
                    outbound => outbound ? HorizontalAlignment.Right : HorizontalAlignment.Left)
                .DisposeWith(disposable);
        });
    }
}
