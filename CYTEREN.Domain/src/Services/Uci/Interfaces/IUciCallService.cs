#if WINDOWS
using System.Windows.Media;
#endif

namespace CYTEREN.Domain.Services.Uci.Interfaces;

/// <summary>
/// Call control on the phone server and the avatar images of its users. Call states arrive as
/// UciCallStateEvent, message waiting indications as UciMessageWaitingEvent on the event service.
/// A failed request is logged, not thrown.
/// </summary>
public interface IUciCallService
{
#if WINDOWS
    /// <summary>
    /// The image with the given hash, frozen for use on any thread; null for an empty hash or when
    /// the server has none.
    /// </summary>
    Task<ImageSource?> GetImageSourceOfHashAsync(string hash);
#endif

    /// <summary>
    /// Places a call to number from the given phone; the server's id of the new call, or null.
    /// </summary>
    Task<string?> PlaceCallWithPhoneAsync(string phone, string accountUuid, string number);

    Task HangupCallAsync(string callId);

    Task HoldAsync(string callId);

    Task ResumeAsync(string callId, string phone);

    /// <summary>
    /// Answers the call on the given phone.
    /// </summary>
    Task AcceptAsync(string callId, string phone);

    Task ConferenceAsync(List<string> callIds, string accountUuid);

    Task ForwardAsync(string callId, string phone);

    Task TransferAsync(string callId, string phone);

    /// <summary>
    /// Starts a consultation call from the call; the server's id of the new call, or null.
    /// </summary>
    Task<string?> PlaceConsultationCallWithPhoneAsync(string callId, string accountUuid, string phone, string number);

    Task TransferConsultationCallAsync(string consultationCallId);

    Task TransferToConferenceConsultationCallAsync(string callId);

    Task PlayDtmfAsync(string callId, string digits);

    Task TransferToVoicemailBoxAsync(string callId, string phone);

    Task GrabVoicemailBoxCallerAsync(string phone, string callerPhone);

    /// <summary>
    /// Asks the conference admin for the word on the given conference call.
    /// </summary>
    Task RaiseHandToConference(string callId);

    Task AllHearInRoom(string roomName);

    Task AllCanSpeakInRoom(string roomName);
}
