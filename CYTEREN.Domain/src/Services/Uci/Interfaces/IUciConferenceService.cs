namespace CYTEREN.Domain.Services.Uci.Interfaces;

/// <summary>
/// Conference calls on the phone server: joining, leaving, and who may speak and hear. Conference
/// call states arrive as UciConferenceCallStateEvent on the event service. A failed request is
/// logged, not thrown.
/// </summary>
public interface IUciConferenceService
{
    Task JoinToConferenceAsync(string callId, string roomName);

    Task LeaveConferenceAsync(string callId);

    Task QuitConferenceAsync(string callId);

    Task HangupCallAsync(string callId);

    Task MuteToConferenceAsync(string callId, bool mute);

    Task ListenToConferenceAsync(string callId, bool listen);

    Task WantToTalkToConferenceAsync(string callId);

    Task AllHearInRoomAsync(string roomName);

    Task AllCanSpeakInRoomAsync(string roomName);

    Task OnlyOneCanSpeakInRoomAsync(string roomName);
}
