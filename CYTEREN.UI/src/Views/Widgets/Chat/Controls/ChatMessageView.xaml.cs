/*
 * Binds one chat message view model to the control while it is active: sender name, formatted
 * time, side, and either the plain text or the two file buttons with an optional image. Each
 * binding is added to the activation's disposable, so it is dropped on deactivation and built
 * again on the next activation. What is visible depends only on ChatMessageTextType: Default shows
 * the text block, and any other type shows both file buttons instead.
 */
using System;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Media.Imaging;
using ReactiveUI;
using CYTEREN.UI.Models.Chat;
using CYTEREN.UI.ViewModels.Widgets.Chat.Controls;

namespace CYTEREN.UI.Views.Widgets.Chat.Controls;

/// <summary>
/// One chat message: sender, time and text; a file message opens its file or the file's folder,
/// an image message shows the image.
/// </summary>
public partial class ChatMessageView : ReactiveUserControl<ChatMessageViewModel>
{
    public ChatMessageView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel!.Name, view => view.TextBlockName.Text)
                .DisposeWith(disposable);

            // A message dated today shows only the short time, e.g. 14:05 in a 24-hour culture; a
            // message from any other day, including a later one, shows the general date and short
            // time pattern "g".
            this.OneWayBind(ViewModel, viewModel => viewModel!.Timestamp, view => view.TextBlockTimestamp.Text,
                    timestamp => timestamp.Date != DateTime.Today ? timestamp.ToString("g") : timestamp.ToShortTimeString())
                .DisposeWith(disposable);

            // Outbound messages sit on the right and inbound ones on the left.
            this.OneWayBind(ViewModel, viewModel => viewModel!.Outbound, view => view.HorizontalAlignment,
                    outbound => outbound ? HorizontalAlignment.Right : HorizontalAlignment.Left)
                .DisposeWith(disposable);

            // A plain message shows its text; a file or image message shows a button that opens the
            // file, with the image inside it for an image.
            this.OneWayBind(ViewModel, viewModel => viewModel!.MessageText, view => view.TextBlockMessageText.Text)
                .DisposeWith(disposable);

            // The same MessageText feeds both text blocks, so a file message shows its text as the
            // file name on the open button.
            this.OneWayBind(ViewModel, viewModel => viewModel!.MessageText, view => view.TextBlockFileName.Text)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel!.ChatMessageTextType, view => view.TextBlockMessageText.Visibility,
                    type => type == ChatMessageTextType.Default ? Visibility.Visible : Visibility.Collapsed)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel!.ChatMessageTextType, view => view.ButtonOpenFile.Visibility,
                    type => type == ChatMessageTextType.Default ? Visibility.Collapsed : Visibility.Visible)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel!.ChatMessageTextType, view => view.ButtonOpenFileLocation.Visibility,
                    type => type == ChatMessageTextType.Default ? Visibility.Collapsed : Visibility.Visible)
                .DisposeWith(disposable);

            // A null ImageUri leaves the image without a source; any other URI creates a new
            // BitmapImage on each change.
            this.OneWayBind(ViewModel, viewModel => viewModel!.ImageUri, view => view.ImageMessage.Source,
                    uri => uri == null ? null : new BitmapImage(uri))
                .DisposeWith(disposable);

            // The open button runs the message action, and the second button opens the file's
            // folder.
            this.BindCommand(ViewModel, viewModel => viewModel!.CommandExecuteChatMessageAction, view => view.ButtonOpenFile)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel!.CommandOpenFileLocation, view => view.ButtonOpenFileLocation)
                .DisposeWith(disposable);
        });
    }
}
