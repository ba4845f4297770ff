/*
 * Binds one search result group on activation: its title, its timestamp reduced to a date, and its
 * matching messages as the items of an ItemsControl.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Widgets.Chat.Controls;

namespace CYTEREN.UI.Views.Widgets.Chat.Controls;

/// <summary>
/// One hit group of the chat search: the conversation's title and date, and its matching messages.
/// </summary>
public partial class ChatSearchResultView : ReactiveUserControl<ChatSearchResultViewModel>
{
    public ChatSearchResultView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel!.Title, view => view.TextBlockTitle.Text)
                .DisposeWith(disposable);

            // Only the current culture's short date is shown, so the time of day is dropped.
            this.OneWayBind(ViewModel, viewModel => viewModel!.Timestamp, view => view.TextBlockTimestamp.Text,
                    timestamp => timestamp.ToShortDateString())
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel!.ChatSearchResultMessages, view => view.ItemsControlChatSearchResultMessages.ItemsSource)
                .DisposeWith(disposable);
        });
    }
}
