/*
 * Every request method hands one lambda to RunAsync, so the methods differ only in which request
 * they send and its arguments. Single calls are addressed by call id, and room-wide speaking rules
 * by room name. UciCallService forwards its raise-hand and room requests to
 * WantToTalkToConferenceAsync, AllHearInRoomAsync and AllCanSpeakInRoomAsync here. The one inbound
 * event, a conference call state, is wrapped and enqueued, and this class keeps no state of its
 * own. With no event service the event is dropped.
 */
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.Domain.Services.Uci;

/// <summary>
/// Conference calls on the phone server. Conference call states from the server go on as
/// UciConferenceCallStateEvent. Requests run on the thread pool; a failure is logged.
/// </summary>
public class UciConferenceService : UciService<UciConferenceCallEvents, UciConferenceCallRequests>, IUciConferenceService,
    UciConferenceCallEvents
{
    /// <summary>
    /// All dependencies are optional and go to the base class unchanged, and no fields are kept
    /// here.
    /// </summary>
    public UciConferenceService(IUciConnectionService? uciConnectionService = null, IEventService? eventService = null,
        string? agentName = null)
        : base(uciConnectionService, eventService, agentName)
    {
    }

    public async Task JoinToConferenceAsync(string callId, string roomName)
    {
        await RunAsync(requests => requests.joinToConference(callId, roomName));
    }

    public async Task LeaveConferenceAsync(string callId)
    {
        await RunAsync(requests => requests.leaveConference(callId));
    }

    public async Task QuitConferenceAsync(string callId)
    {
        await RunAsync(requests => requests.quitConference(callId));
    }

    public async Task HangupCallAsync(string callId)
    {
        await RunAsync(requests => requests.hangupCall(callId));
    }

    public async Task MuteToConferenceAsync(string callId, bool mute)
    {
        // The flag goes through unchanged, so the same request mutes with true and unmutes with
        // false.
        await RunAsync(requests => requests.muteToConference(callId, mute));
    }

    public async Task ListenToConferenceAsync(string callId, bool listen)
    {
        await RunAsync(requests => requests.listenToConference(callId, listen));
    }

    public async Task WantToTalkToConferenceAsync(string callId)
    {
        await RunAsync(requests => requests.wantToTalkToConference(callId));
    }

    public async Task AllHearInRoomAsync(string roomName)
    {
        await RunAsync(requests => requests.allHearInRoom(roomName));
    }

    public async Task AllCanSpeakInRoomAsync(string roomName)
    {
        await RunAsync(requests => requests.allCanSpeakInRoom(roomName));
    }

    public async Task OnlyOneCanSpeakInRoomAsync(string roomName)
    {
        await RunAsync(requests => requests.onlyOneCanSpeakInRoom(roomName));
    }

    public void receiveConferenceCallState(ConferenceCall conferenceCall)
    {
        EventService?.Enqueue(new UciConferenceCallStateEvent { ConferenceCall = conferenceCall });
    }
}
