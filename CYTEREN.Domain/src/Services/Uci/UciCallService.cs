#if WINDOWS
using System.Windows.Media;
using System.Windows.Media.Imaging;
#endif
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.SIP.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Utils;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using Splat;

namespace CYTEREN.Domain.Services.Uci;

/// <summary>
/// Call control on the phone server and the avatar images of its users. Call states from the
/// server go on as UciCallStateEvent, message waiting indications as UciMessageWaitingEvent. The
/// conference requests are handed to the conference service. Requests run on the thread pool; a
/// failure is logged and gives an empty result.
/// </summary>
public class UciCallService : UciService<UciCallEvents, UciCallRequests>, IUciCallService, UciCallEvents
{
    private readonly IUciConferenceService? _uciConferenceService;

    /// <summary>
    /// Looked up when first needed, since it is registered after this service.
    /// </summary>
    private IUciConferenceService? UciConferenceService =>
        _uciConferenceService ?? Locator.Current.GetService<IUciConferenceService>();

    /// <summary>
    /// The soft phone, looked up when the server asks to accept a call, since it is registered
    /// after this service.
    /// </summary>
    private static ISipService? SipService => Locator.Current.GetService<ISipService>();

    public UciCallService(IUciConnectionService? uciConnectionService = null, IEventService? eventService = null,
        IUciConferenceService? uciConferenceService = null, string? agentName = null)
        : base(uciConnectionService, eventService, agentName)
    {
        _uciConferenceService = uciConferenceService;
    }

#if WINDOWS
    public async Task<ImageSource?> GetImageSourceOfHashAsync(string hash)
    {
        if (string.IsNullOrEmpty(hash))
        {
            return null;
        }

        return await Task.Run(() =>
        {
            try
            {
                var data = Requests?.getImageOfHash(hash)?.getData();
                if (data == null || data.Length == 0)
                {
                    return null;
                }

                using var stream = new MemoryStream(data);
                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                // Read the whole stream now, so that it can be closed and the image frozen.
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.StreamSource = stream;
                bitmap.EndInit();
                bitmap.Freeze();
                return (ImageSource?)bitmap;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        });
    }
#endif

    public async Task<string?> PlaceCallWithPhoneAsync(string phone, string accountUuid, string number)
    {
        return await Task.Run(() =>
        {
            try
            {
                Logger.Debug($"Place call to {number} with phone {phone}");
                return Requests?.placeCallWithPhone(phone, accountUuid, number);
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        });
    }

    public async Task HangupCallAsync(string callId)
    {
        await RunAsync(requests => requests.hangupCall(callId));
    }

    public async Task HoldAsync(string callId)
    {
        await RunAsync(requests => requests.hold(callId));
    }

    public async Task ResumeAsync(string callId, string phone)
    {
        await RunAsync(requests => requests.resume(callId, phone));
    }

    public async Task AcceptAsync(string callId, string phone)
    {
        await RunAsync(requests => requests.accept(callId, phone));
    }

    public async Task ConferenceAsync(List<string> callIds, string accountUuid)
    {
        await RunAsync(requests => requests.conference(UciUtils.ConvertToJavaLinkedList(callIds), accountUuid));
    }

    public async Task ForwardAsync(string callId, string phone)
    {
        await RunAsync(requests => requests.forward(callId, phone));
    }

    public async Task TransferAsync(string callId, string phone)
    {
        await RunAsync(requests => requests.transfer(callId, phone));
    }

    public async Task<string?> PlaceConsultationCallWithPhoneAsync(string callId, string accountUuid, string phone, string number)
    {
        return await Task.Run(() =>
        {
            try
            {
                Logger.Debug($"Place consultation call to {number} from call {callId}");
                return Requests?.placeConsultationCallWithPhone(callId, accountUuid, phone, number);
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        });
    }

    public async Task TransferConsultationCallAsync(string consultationCallId)
    {
        await RunAsync(requests => requests.transferConsultationCall(consultationCallId));
    }

    public async Task TransferToConferenceConsultationCallAsync(string callId)
    {
        await RunAsync(requests => requests.transferToConferenceConsultationCall(callId));
    }

    public async Task PlayDtmfAsync(string callId, string digits)
    {
        await RunAsync(requests => requests.playDtmf(callId, digits));
    }

    public async Task TransferToVoicemailBoxAsync(string callId, string phone)
    {
        await RunAsync(requests => requests.transferToVoicemailBox(callId, phone));
    }

    public async Task GrabVoicemailBoxCallerAsync(string phone, string callerPhone)
    {
        await RunAsync(requests => requests.grabVoicemailBoxCallerWithPhone(phone, callerPhone));
    }

    public async Task RaiseHandToConference(string callId)
    {
        await (UciConferenceService?.WantToTalkToConferenceAsync(callId) ?? Task.CompletedTask);
    }

    public async Task AllHearInRoom(string roomName)
    {
        await (UciConferenceService?.AllHearInRoomAsync(roomName) ?? Task.CompletedTask);
    }

    public async Task AllCanSpeakInRoom(string roomName)
    {
        await (UciConferenceService?.AllCanSpeakInRoomAsync(roomName) ?? Task.CompletedTask);
    }

    public void receiveCallState(Call call)
    {
        EventService?.Enqueue(new UciCallStateEvent { Call = call });
    }

    public void newMessageWaitingIndicationEvent(MessageWaitingIndicationInfo indicationInfo)
    {
        int.TryParse(indicationInfo.getNewMessagesCount(), out var newMessagesCount);
        EventService?.Enqueue(new UciMessageWaitingEvent
        {
            MessageWaitingIndication = indicationInfo.getMessageWatingIndication(),
            NewMessagesCount = newMessagesCount,
            VoiceMailboxId = indicationInfo.getVoiceMailBoxId(),
            VoiceMailboxName = indicationInfo.getVoiceMailBoxName()
        });
    }

    public void callChangesIdEvent(CallIdChanges idChanges)
    {
        Logger.Debug($"Call id {idChanges.getOldId()} changed to {idChanges.getNewId()}");
    }

    public void acceptCall(AcceptCallRequest request)
    {
        Logger.Debug($"Server asks to accept call {request.getUciCallId()}");
        SipService?.AnswerCall(request.getUciCallId());
    }

    public void acceptCallOnPhone(AcceptCallOnPhoneRequest request)
    {
        Logger.Debug($"Server asks to accept call {request.getUciCallId()} on phone {request.getPhone()}");
        SipService?.AnswerCall(request.getUciCallId());
    }
}
