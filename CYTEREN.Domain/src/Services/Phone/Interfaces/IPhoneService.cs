using DynamicData;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Services.Events.Interfaces;

namespace CYTEREN.Domain.Services.Phone.Interfaces;

/// <summary>
/// The calls of the user, grouped as the call manager shows them, and every call action on them.
/// A call participant is named by its id, which is the id of its UCI call. The actions go to the
/// phone server, and to the soft phone where the call is one of its own; failures are logged.
/// </summary>
public interface IPhoneService : IEventReceiver
{
    /// <summary>
    /// The call group that the quick call manager shows; null when there is no call. Replays the
    /// last one.
    /// </summary>
    IObservable<CallGroup?> PrimaryCallGroupChanged { get; }

    /// <summary>
    /// The number of call groups; replays the last one.
    /// </summary>
    IObservable<int> OngoingCallsCountChanged { get; }

    IObservable<IChangeSet<CallGroup>> Connect();

    /// <summary>
    /// Calls the number from the primary phone. A call to a number that is already being called
    /// is not placed a second time.
    /// </summary>
    void PlaceCallWithPhone(string phoneNumber, string callerName = "", PhoneNumberSource phoneNumberSource = PhoneNumberSource.Manual, string role = "");

    void PlaceConsultationCall(string phoneNumber, string callParticipantId, PhoneNumberSource phoneNumberSource);

    /// <summary>
    /// Without an id the call that rings longest is answered.
    /// </summary>
    void AnswerCall(string? callParticipantId = null);

    /// <summary>
    /// Without an id the primary call is hung up.
    /// </summary>
    void HangupCall(string? callParticipantId = null);

    void HangupAllCalls();

    void Hold(string callParticipantId);

    void Resume(string callParticipantId);

    /// <summary>
    /// Mutes the microphone of the soft phone for the call.
    /// </summary>
    void SetMute(string callParticipantId, bool mute);

    void PlayDtmf(string callParticipantId, string digits);

    void Forward(string callParticipantId, string destination, PhoneNumberSource phoneNumberSource);

    void TransferCall(string callParticipantId, string destination, PhoneNumberSource phoneNumberSource);

    void TransferConsultationCall(string callParticipantId);

    void TransferToConferenceConsultationCall(string callParticipantId);

    void TransferToVoicemail(string callParticipantId, string mailboxId);

    void GrabVoicemailBoxCaller(string callParticipantId);

    /// <summary>
    /// Picks up the call that rings at the user of the function key.
    /// </summary>
    void GrabCall(string functionKeyId, string? jabberId, string? phoneNumber);

    void PressQuickDialKey(string functionKeyId, string data);

    void RequestCallbackOnBusy(string callParticipantId);

    void RemoveCallbackOnBusy(string callParticipantId);

    void Conference(List<string> callParticipantIds);

    void JoinConference(string callParticipantId);

    void LeaveConferenceCall(string callParticipantId);

    void QuitConferenceCall(string callParticipantId);

    void HangupConferenceCall(string callParticipantId);

    void MuteToConference(string callParticipantId, bool mute);

    void ListenToConference(string callParticipantId, bool listen);

    void RaiseHandToConference(string callParticipantId);

    void AllHearInRoom(string callParticipantId);

    void AllCanSpeakInRoom(string callParticipantId);

    void OnlyOneCanSpeakInRoom(string callParticipantId);
}
