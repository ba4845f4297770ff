/*
 * Turns toast requests into Windows Forms balloon tips on a single NotifyIcon that is created
 * lazily and handled on the dispatcher through DispatcherHelper. Data values are read by key, and
 * a missing key leaves the value null. Only one click action is kept, in _clickAction.
 * OnToastClicked takes and clears that action before running it, so a click runs the action of the
 * most recent toast, at most once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using NLog;
using SolvaRia.Utils.Utils;
using Splat;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Helper;
using CYTEREN.UI.Models.Toasts;
using CYTEREN.UI.Models.WebViewApi;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Widgets.WebViews;
using CYTEREN.Utils;
using NotifyIcon = System.Windows.Forms.NotifyIcon;
using ToolTipIcon = System.Windows.Forms.ToolTipIcon;

namespace CYTEREN.UI.Services
{
    /// <summary>
    /// Shows toasts as balloon tips of a notification area icon that is visible only while a toast
    /// shows. A click on a chat toast opens the chat with its sender; a click on a meeting toast
    /// accepts the invite in the meeting web view. A toast of type ChatMessageNoAction only informs.
    /// </summary>
    public class ToastService : IToastService, IDisposable
    {
        /// <summary>
        /// Passed to ShowBalloonTip as its timeout in milliseconds, which is 10 seconds.
        /// </summary>
        private const int ToastTimeoutMilliseconds = 10000;

        private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();
        private readonly IChatService _chatService;
        private readonly IWorkspaceService _workspaceService;

        /// <summary>
        /// Created on the first toast and reused after that; Dispose sets it back to null.
        /// </summary>
        private NotifyIcon? _notifyIcon;
        private Action? _clickAction;

        public ToastService(IChatService? chatService = null, IWorkspaceService? workspaceService = null)
        {
            _chatService = chatService ?? Locator.Current.GetService<IChatService>();
            _workspaceService = workspaceService ?? Locator.Current.GetService<IWorkspaceService>();
        }

        public void TriggerToastNotification(ToastType toastType, IDictionary<string, string?> data)
        {
            // A missing name stays null. ShowToast then uses the main window title for a chat
            // toast's title, or a single space for a meeting toast's text.
            data.TryGetValue("name", out var name);
            switch (toastType)
            {
                case ToastType.ChatMessage:
                case ToastType.ChatMessageNoAction:
                    data.TryGetValue("messageText", out var messageText);
                    data.TryGetValue("jabberId", out var jabberId);
                    // Only ChatMessage with a non-empty jabberId gets a click action. A chat toast
                    // without a jabberId only informs, just like ChatMessageNoAction.
                    ShowToast(name, messageText, toastType == ToastType.ChatMessage && !string.IsNullOrEmpty(jabberId)
                        ? () => ShowChatSession(jabberId!)
                        : null);
                    break;
                case ToastType.Neon:
                    data.TryGetValue("uuid", out var uuid);
                    // The title is the meetings caption and the name becomes the text. The uuid
                    // stays null when the key is absent.
                    ShowToast(LocalizationResource.CommonMeetings, name, () => AnswerNeonCall(uuid, ToastNeonCallAction.Accept));
                    break;
            }
        }

        public void Dispose()
        {
            // Runs on the dispatcher, the same context in which ShowToast creates the icon.
            DispatcherHelper.Invoke(() =>
            {
                _notifyIcon?.Dispose();
                _notifyIcon = null;
            });
        }

        private void ShowToast(string? title, string? text, Action? clickAction)
        {
            DispatcherHelper.Invoke(() =>
            {
                try
                {
                    if (_notifyIcon is null)
                    {
                        // The icon is taken from the process executable, or is the default
                        // application icon when the process path is unknown.
                        _notifyIcon = new NotifyIcon
                        {
                            Icon = Environment.ProcessPath is null ? SystemIcons.Application : Icon.ExtractAssociatedIcon(Environment.ProcessPath),
                            Text = LocalizationResource.WindowMainTitle
                        };
                        _notifyIcon.BalloonTipClicked += (_, _) => OnToastClicked();
                        // Hiding the icon when the balloon closes keeps it out of the notification
                        // area between toasts.
                        _notifyIcon.BalloonTipClosed += (_, _) => _notifyIcon.Visible = false;
                    }

                    // The last toast's action wins; an older balloon is replaced by the new one.
                    _clickAction = clickAction;
                    _notifyIcon.Visible = true;
                    // An empty title falls back to the main window title and an empty text to a
                    // single space. For example, a chat toast without a name shows the window
                    // title above the message.
                    _notifyIcon.ShowBalloonTip(ToastTimeoutMilliseconds, string.IsNullOrEmpty(title) ? LocalizationResource.WindowMainTitle : title,
                        string.IsNullOrEmpty(text) ? " " : text, ToolTipIcon.Info);
                }
                catch (Exception e)
                {
                    // Errors while creating or showing the balloon are logged and not passed on to
                    // the caller.
                    _logger.Error(e);
                }
            });
        }

        private void OnToastClicked()
        {
            // The action is taken and cleared before it runs, so a repeated click event cannot run
            // it twice, and a failing action leaves no stale action behind.
            var clickAction = _clickAction;
            _clickAction = null;
            if (_notifyIcon is not null)
            {
                _notifyIcon.Visible = false;
            }

            try
            {
                clickAction?.Invoke();
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        private void ShowChatSession(string jabberId)
        {
            // Brings the main window back first, then switches to the Chat tab and opens the
            // session.
            WindowHelper.ReactivateMainWindow();
            _workspaceService?.SetSelectedWorkspace(DefaultWorkspace.Chat);
            _chatService?.OpenPeer2PeerChatSessionAsync(jabberId).Await();
        }

        private void AnswerNeonCall(string? uuid, ToastNeonCallAction toastNeonCallAction)
        {
            WindowHelper.ReactivateMainWindow();
            // Passes the Meetings tab along with the call that hands the first
            // WebViewNeonViewModel the meeting uuid and the Accept answer.
            _workspaceService?.InvokeOnFirst<WebViewNeonViewModel>(webViewNeon =>
                webViewNeon.SetNeonCall(new NeonCall { Uuid = uuid, ToastNeonCallAction = toastNeonCallAction }), DefaultWorkspace.Meetings);
        }
    }
}
