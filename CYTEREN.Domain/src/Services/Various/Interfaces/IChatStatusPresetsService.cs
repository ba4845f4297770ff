using DynamicData;
using CYTEREN.Domain.Models.Chat;
using CYTEREN.Domain.Models.Events;

namespace CYTEREN.Domain.Services.Various.Interfaces;

/// <summary>
/// The chat status presets: the default ones of the presence states and those the user added.
/// </summary>
public interface IChatStatusPresetsService
{
    IObservable<IChangeSet<ChatStatusPreset>> Connect();

    void AddChatStatusPreset(XmppPresenceState xmppPresenceState, string message);

    /// <summary>
    /// Default presets stay.
    /// </summary>
    void RemoveChatStatusPreset(ChatStatusPreset chatStatusPreset);

    /// <summary>
    /// Writes the presets the user added.
    /// </summary>
    void SaveChatStatusPresets();
}
