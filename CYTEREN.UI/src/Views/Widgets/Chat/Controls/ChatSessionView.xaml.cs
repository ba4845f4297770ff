/*
 * Shows a one-row chat session summary: the subject, a notification dot while new messages exist,
 * and a preview and time for the last message. The preview and time are both derived from
 * LastChatMessage, and each binding is disposed on deactivation.
 */
using System;
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Widgets.Chat.Controls;

namespace CYTEREN.UI.Views.Widgets.Chat.Controls;

public partial class ChatSessionView : ReactiveUserControl<ChatSessionViewModel>
{
	public ChatSessionView()
	{
		InitializeComponent();

		this.WhenActivated(disposable =>
		{
			this.OneWayBind(ViewModel, viewModel => viewModel!.Subject, view => view.TextBlockName.Text)
				.DisposeWith(disposable);

			// The converter turns true into Visible and false into a hidden dot.
			this.OneWayBind(ViewModel, viewModel => viewModel!.HasNewMessages, view => view.EllipseNotification.Visibility,
					null, new BooleanToVisibilityTypeConverter())
				.DisposeWith(disposable);

			// CRLF line breaks become spaces to give a one-line preview; with no last message the
			// text is null.
			this.OneWayBind(ViewModel, viewModel => viewModel!.LastChatMessage,
					view => view.TextBlockLastChatMessage.Text,
					chatMessage => chatMessage?.MessageText.Replace("\r\n", " "))
				.DisposeWith(disposable);

			// A message sent today shows only its time; an older one shows only its date. With no
			// message, null differs from today, and the date branch yields null.
			this.OneWayBind(ViewModel, viewModel => viewModel!.LastChatMessage,
					view => view.TextBlockLastChatMessageTime.Text,
					chatMessage =>
						chatMessage?.Timestamp.Date != DateTime.Today
							? chatMessage?.Timestamp.ToShortDateString()
							: chatMessage?.Timestamp.ToShortTimeString())
				.DisposeWith(disposable);

			this.WhenAnyValue(x => x.ViewModel)
				.BindTo(this, x => x.DataContext)
				.DisposeWith(disposable);
		});
	}
}
