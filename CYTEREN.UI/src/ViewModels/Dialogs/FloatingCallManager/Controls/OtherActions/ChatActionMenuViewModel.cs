/*
 * Holds the text of a chat message typed in a call group menu and sends it to the entity
 * identified by the jabber id. Sending goes through the workspace's chat view model. The send
 * command is enabled only while the text is non-empty, and the text is cleared only after a send
 * reports success.
 */
using System.Reactive;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Calls;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions.Base;
using CYTEREN.UI.ViewModels.Widgets.Chat;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;

public class ChatActionMenuViewModel : CallGroupActionMenuViewModel
{
    private readonly IWorkspaceService _workspaceService;

    private bool _disposed;
    /// <summary>
    /// Recipient of every message sent from this menu; fixed at construction.
    /// </summary>
    private readonly string _jabberId;

    [Reactive]
    public string ChatMessageToSend { get; set; }

    public ReactiveCommand<Unit, Unit> CommandSendMessage { get; }

    public ChatActionMenuViewModel(string jabberId, IWorkspaceService? workspaceService = null)
    {
        _workspaceService = workspaceService ?? Locator.Current.GetService<IWorkspaceService>()!;
        _jabberId = jabberId;
        
        // Re-evaluated on every text change: null or an empty string disables the command, and any
        // other text, even whitespace, enables it.
        var canSendMessage = this.WhenAnyValue(x => x.ChatMessageToSend)
            .Select(messageText => false == string.IsNullOrEmpty(messageText));

        CommandSendMessage = ReactiveCommand.Create(SendChatMessage, canSendMessage);
    }

    private void SendChatMessage()
    {
        // Sending goes through the first ChatViewModel the workspace service finds; this class
        // sends nothing itself.
        _workspaceService.InvokeOnFirst<ChatViewModel>(
            (chatViewModel) =>
            {
                chatViewModel
                    .SendChatMessageAsync(_jabberId, ChatMessageToSend)
                    .Await(sendSuccessful =>
                    {
                        // On failure the text is kept, so the message can be sent again without
                        // retyping it.
                        if (sendSuccessful)
                        {
                            ChatMessageToSend = string.Empty;
                        }
                    }, true);
            });
    }
    
    /// <summary>
    /// Only the send command is disposed here, and the flag limits that to one disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (_disposed == false)
        {
            if (disposing)
            {
                CommandSendMessage?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
