/*
 * A selectable entry for one participant in the group tab. IsSelected raises change notifications,
 * which the tab watches to re-sort entries and to re-count how many are selected.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.Domain.Models.Chat;

namespace CYTEREN.UI.ViewModels.Widgets.Chat.Dialogs.Controls;

public class AddTemporaryMultiUserChatSessionEntityFieldViewModel : ReactiveObject
{
    private readonly ChatParticipant _chatParticipant;
    [Reactive] public bool IsSelected { get; set; } = false;
    public string DisplayName => _chatParticipant.DisplayName;

    public AddTemporaryMultiUserChatSessionEntityFieldViewModel(ChatParticipant chatParticipant)
    {
        _chatParticipant = chatParticipant;
    }

    public string? GetJabberId()
    {
        return _chatParticipant.JabberId;
    }
}
