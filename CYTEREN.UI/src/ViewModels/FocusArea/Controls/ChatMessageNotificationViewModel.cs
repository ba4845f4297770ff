/*
 * Shows an incoming chat message in the focus area and lets the user reply or jump to the full
 * chat. The send command is enabled only while reply text is present. It passes the text and the
 * sender's JabberId to the first chat view model the workspace service supplies, and on a reported
 * success it clears the text and removes the notification. The show-chat command opens a
 * peer-to-peer session with the sender and then closes the focus-area popup on the main view
 * model. Both commands are disposed with the view model.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.Domain.Resources;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.UI.Models.Notifications;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Widgets.Chat;
using CYTEREN.UI.Various;
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using CYTEREN.Utils;

using Splat;
using System.Reactive;

namespace CYTEREN.UI.ViewModels.FocusArea.Controls
{
    public class ChatMessageNotificationViewModel
        : Base.NotificationViewModel<ChatMessageNotification>
    {
        #region private fields

        private readonly IChatService _chatService;
        private readonly IWorkspaceService _workspaceService;
        private bool _disposed;

        private readonly MainViewModel _mainViewModel;
        private readonly ChatMessageNotification _chatMessageNotification;

        #endregion private fields

        #region public properties

        /// <summary>
        /// Text of the chat message to send.
        /// </summary>
        [Reactive]
        public string ChatMessageToSend { get; set; }

        /// <summary>
        /// Message text of the chat message.
        /// </summary>
        public string Message => Notification.Message;

        /// <summary>
        /// Send chat message command.
        /// </summary>
        public ReactiveCommand<Unit, Unit> CommandSendChatMessage { get; }

        /// <summary>
        /// Command for displaying the related chat.
        /// </summary>
        public ReactiveCommand<Unit, Unit> CommandShowRelatedChat { get; }

        #endregion public properties

        #region constructors

        public ChatMessageNotificationViewModel(MainViewModel mainViewModel, ChatMessageNotification chatMessageNotification, IChatService chatService = null, IWorkspaceService workspaceService = null) : base(chatMessageNotification)
        {
            // Services not passed in are taken from Splat's locator.
            _chatService = chatService ?? Locator.Current.GetService<IChatService>();
            _workspaceService = workspaceService ?? Locator.Current.GetService<IWorkspaceService>();

            _mainViewModel = mainViewModel;
            _chatMessageNotification = chatMessageNotification;

            Title = chatMessageNotification.Title;
            ImageUri = ImageManager.GetIconUri("chat.svg");
            Timestamp = chatMessageNotification.Timestamp;

            // IsNullOrEmpty means any character counts: "" disables sending while " " enables it.
            var canExecuteSendChatMessageCommand = this.WhenAnyValue(x => x.ChatMessageToSend)
                .Select(static messageText => !string.IsNullOrEmpty(messageText));

            CommandSendChatMessage = ReactiveCommand.Create(SendChatMessage, canExecuteSendChatMessageCommand);
            // As a task-based ReactiveCommand it cannot execute again while the chat is still
            // being opened, so repeated clicks do not open more sessions.
            CommandShowRelatedChat = ReactiveCommand.CreateFromTask(ShowRelatedChatAsync);
        }

        #endregion constructors

        #region protected methods

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    CommandSendChatMessage?.Dispose();
                    CommandShowRelatedChat?.Dispose();
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion protected methods

        #region private methods

        private async Task ShowRelatedChatAsync()
        {
            // Without a sender id nothing happens and the popup stays open.
            if (string.IsNullOrEmpty(_chatMessageNotification.JabberId))
            {
                return;
            }

            // The popup closes only after this await completes; if opening throws, the exception
            // goes to the command and the popup stays open.
            await _chatService.OpenPeer2PeerChatSessionAsync(_chatMessageNotification.JabberId, true, false, true);

            // hide focus area after show chat
            _mainViewModel.CloseFocusAreaPopup();
        }

        /// <summary>
        /// Takes the text from <see cref="ChatMessageToSend"/> and passes it to its <see cref="Domain.Models.Chat.Chat"/> object.
        /// </summary>
        private void SendChatMessage()
        {
            // The reply is sent through a chat view model from the workspace, addressed by the
            // notification's JabberId, not through the chat service directly.
            _workspaceService.InvokeOnFirst<ChatViewModel>(chatViewModel =>
            {
                chatViewModel.SendChatMessageAsync(Notification.JabberId, ChatMessageToSend).Await(sendSuccessful =>
                {
                    // The typed text is cleared and the notification removed only on a reported
                    // success, so a failed send keeps both for another try.
                    if (sendSuccessful)
                    {
                        ChatMessageToSend = string.Empty;
                        // Execute returns a cold observable, so Subscribe is needed for the
                        // removal to run at all.
                        CommandRemoveNotification.Execute().Subscribe();
                    }
                });
            });
        }

        #endregion private methods
    }
}
