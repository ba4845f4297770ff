/*
 * Backs the dialog for starting a chat. It fetches the available participants once and hands the
 * same list to a contact tab and a group tab. Those tabs call back into the two open methods, and
 * each of those methods finishes by submitting the dialog.
 */
using CYTEREN.Domain.Models.Chat;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.Base;
using CYTEREN.UI.ViewModels.Widgets.Chat.Dialogs.Controls;
using CYTEREN.Utils;
using Splat;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CYTEREN.UI.ViewModels.Widgets.Chat.Dialogs;

public class AddChatSessionViewModel : DialogViewModel
{
    private readonly IChatService _chatService;

    public List<AddChatSessionTabViewModel> AddChatSessionChoices { get; }

    public AddChatSessionViewModel(IChatService? chatService = null)
    {
        _chatService = chatService ?? Locator.Current.GetService<IChatService>();

        // The list may be null and is passed to both tabs as is.
        List<ChatParticipant>? chatParticipants = _chatService?.GetAllAvailableChatParticipants();

        AddChatSessionChoices = new List<AddChatSessionTabViewModel>()
        {
            new AddPeerToPeerChatSessionTabViewModel(this, chatParticipants),
            new AddTemporaryMultiUserChatSessionTabViewModel(this, chatParticipants)
        };
    }

    public async Task OpenChatSessionAsync(string jabberId)
    {
        await _chatService.OpenPeer2PeerChatSessionAsync(jabberId);
        await SubmitAsync();
    }

    public async Task OpenTemporaryMultiUserChatAsync(string? subject, List<string> jabberIds)
    {
        TrackingUtils.TrackEvent(TrackedEvent.NewTemporaryMultiUserChat);

        Domain.Services.Chat.MultiUserChatSession temporaryMultiUserChat = await _chatService.OpenTemporaryMultiUserChat(subject);

        // All invitations are sent concurrently and awaited together, and the subject is updated
        // from the invited IDs only after they finish.
        await Task.WhenAll(jabberIds.Select(jabberId => temporaryMultiUserChat.InviteToMultiUserChatSessionAsync(jabberId)));

        temporaryMultiUserChat.UpdateTemporaryMultiUserChatSubject(jabberIds).Await();

        await SubmitAsync();
    }
}
