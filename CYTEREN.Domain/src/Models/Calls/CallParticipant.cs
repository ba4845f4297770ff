using System.Reactive.Linq;
using System.Reactive.Subjects;
using de.cyteren.integration.uci.java.v30.types;
using CYTEREN.Domain.Utils;

namespace CYTEREN.Domain.Models.Calls;

/// <summary>
/// One party of a call group as the call manager shows it: either a call of the user (a UCI call,
/// seen from the user's side: the own and the peer's number) or another party's leg in the
/// conference room of the user's call. The object is updated in place; each property announces
/// its new value on its Changed stream, without replaying the current one. What the user may do
/// with the call (answer, resume, mute...) follows from its state.
/// </summary>
public class CallParticipant
{
    private readonly bool _isConferenceLeg;
    private bool _isOnOwnSoftPhone;

    private UciCallState _uciCallState;
    private bool _isCaller;
    private string _ownNumber = string.Empty;
    private string _ownName = string.Empty;
    private string _peerNumber = string.Empty;
    private string _peerName = string.Empty;
    private string _peerAvatarHash = string.Empty;
    private string _peerJabberId = string.Empty;
    private string _consultationCallReference = string.Empty;
    private string _forwarderNumber = string.Empty;
    private string _forwarderName = string.Empty;
    private UciForwardType _forwardType;
    private DateTime _connectedTimestamp;
    private bool _isMuted;
    private bool _isMonitoringCall;
    private bool _isAnswerCallPossible;
    private bool _isGrabVoicemailBoxCallPossible;
    private bool _isResumeCallPossible;
    private bool _isMutePossible;
    private bool _isConsultationCall;
    private bool _isConferencePossible;
    private bool _isOwnConferenceCall;
    private bool _isConferenceAdmin;
    private string _conferenceRoomId = string.Empty;
    private bool _isConferenceListening = true;
    private bool _isConferenceMuted;
    private bool _doesWantToSpeakToConference;
    private bool _isConferenceTalking;
    private bool _isPlayDtmfPossible;
    private bool _isDoorLineCall;
    private string _doorLineDtmfCode = string.Empty;
    private string _doorLineCamUrl = string.Empty;

    private readonly Subject<UciCallState> _uciCallStateChanged = new();
    private readonly Subject<bool> _isCallerChanged = new();
    private readonly Subject<string> _ownNumberChanged = new();
    private readonly Subject<string> _ownNameChanged = new();
    private readonly Subject<string> _peerNumberChanged = new();
    private readonly Subject<string> _peerNameChanged = new();
    private readonly Subject<string> _peerAvatarHashChanged = new();
    private readonly Subject<string> _peerJabberIdChanged = new();
    private readonly Subject<string> _consultationCallReferenceChanged = new();
    private readonly Subject<string> _forwarderNumberChanged = new();
    private readonly Subject<string> _forwarderNameChanged = new();
    private readonly Subject<UciForwardType> _forwardTypeChanged = new();
    private readonly Subject<DateTime> _connectedTimestampChanged = new();
    private readonly Subject<bool> _isMutedChanged = new();
    private readonly Subject<bool> _isMonitoringCallChanged = new();
    private readonly Subject<bool> _isAnswerCallPossibleChanged = new();
    private readonly Subject<bool> _isGrabVoicemailBoxCallPossibleChanged = new();
    private readonly Subject<bool> _isResumeCallPossibleChanged = new();
    private readonly Subject<bool> _isMutePossibleChanged = new();
    private readonly Subject<bool> _isConsultationCallChanged = new();
    private readonly Subject<bool> _isConferencePossibleChanged = new();
    private readonly Subject<bool> _isOwnConferenceCallChanged = new();
    private readonly Subject<bool> _isConferenceAdminChanged = new();
    private readonly Subject<string> _conferenceRoomIdChanged = new();
    private readonly Subject<bool> _isConferenceListeningChanged = new();
    private readonly Subject<bool> _isConferenceMutedChanged = new();
    private readonly Subject<bool> _doesWantToSpeakToConferenceChanged = new();
    private readonly Subject<bool> _isConferenceTalkingChanged = new();
    private readonly Subject<bool> _isPlayDtmfPossibleChanged = new();
    private readonly Subject<bool> _isDoorLineCallChanged = new();
    private readonly Subject<string> _doorLineDtmfCodeChanged = new();
    private readonly Subject<string> _doorLineCamUrlChanged = new();

    /// <summary>
    /// The id of the UCI call or of the conference leg; the call actions name the participant by it.
    /// </summary>
    public string CallParticipantId { get; private set; } = string.Empty;

    public UciCallState UciCallState
    {
        get => _uciCallState;
        private set => Set(ref _uciCallState, value, _uciCallStateChanged);
    }

    /// <summary>
    /// The user placed the call.
    /// </summary>
    public bool IsCaller
    {
        get => _isCaller;
        private set => Set(ref _isCaller, value, _isCallerChanged);
    }

    public string OwnNumber
    {
        get => _ownNumber;
        private set => Set(ref _ownNumber, value, _ownNumberChanged);
    }

    public string OwnName
    {
        get => _ownName;
        private set => Set(ref _ownName, value, _ownNameChanged);
    }

    public string PeerNumber
    {
        get => _peerNumber;
        private set => Set(ref _peerNumber, value, _peerNumberChanged);
    }

    public string PeerName
    {
        get => _peerName;
        private set => Set(ref _peerName, value, _peerNameChanged);
    }

    public string PeerAvatarHash
    {
        get => _peerAvatarHash;
        private set => Set(ref _peerAvatarHash, value, _peerAvatarHashChanged);
    }

    public string PeerJabberId
    {
        get => _peerJabberId;
        private set => Set(ref _peerJabberId, value, _peerJabberIdChanged);
    }

    /// <summary>
    /// The id of the call that this consultation call was placed from; empty for other calls.
    /// </summary>
    public string ConsultationCallReference
    {
        get => _consultationCallReference;
        private set => Set(ref _consultationCallReference, value, _consultationCallReferenceChanged);
    }

    public string ForwarderNumber
    {
        get => _forwarderNumber;
        private set => Set(ref _forwarderNumber, value, _forwarderNumberChanged);
    }

    public string ForwarderName
    {
        get => _forwarderName;
        private set => Set(ref _forwarderName, value, _forwarderNameChanged);
    }

    public UciForwardType ForwardType
    {
        get => _forwardType;
        private set => Set(ref _forwardType, value, _forwardTypeChanged);
    }

    /// <summary>
    /// When the call was connected or the leg entered the conference; until then when the call
    /// began.
    /// </summary>
    public DateTime ConnectedTimestamp
    {
        get => _connectedTimestamp;
        set => Set(ref _connectedTimestamp, value, _connectedTimestampChanged);
    }

    /// <summary>
    /// The soft phone's microphone is muted for the call.
    /// </summary>
    public bool IsMuted
    {
        get => _isMuted;
        internal set => Set(ref _isMuted, value, _isMutedChanged);
    }

    /// <summary>
    /// The call records another one.
    /// </summary>
    public bool IsMonitoringCall
    {
        get => _isMonitoringCall;
        private set => Set(ref _isMonitoringCall, value, _isMonitoringCallChanged);
    }

    public bool IsAnswerCallPossible
    {
        get => _isAnswerCallPossible;
        private set => Set(ref _isAnswerCallPossible, value, _isAnswerCallPossibleChanged);
    }

    /// <summary>
    /// The caller talks to the user's voicemail box and may be taken over.
    /// </summary>
    public bool IsGrabVoicemailBoxCallPossible
    {
        get => _isGrabVoicemailBoxCallPossible;
        private set => Set(ref _isGrabVoicemailBoxCallPossible, value, _isGrabVoicemailBoxCallPossibleChanged);
    }

    public bool IsResumeCallPossible
    {
        get => _isResumeCallPossible;
        private set => Set(ref _isResumeCallPossible, value, _isResumeCallPossibleChanged);
    }

    /// <summary>
    /// The call runs and either on the user's soft phone, whose microphone can be muted, or in a
    /// conference room, where the user can be muted.
    /// </summary>
    public bool IsMutePossible
    {
        get => _isMutePossible;
        private set => Set(ref _isMutePossible, value, _isMutePossibleChanged);
    }

    public bool IsConsultationCall
    {
        get => _isConsultationCall;
        private set => Set(ref _isConsultationCall, value, _isConsultationCallChanged);
    }

    /// <summary>
    /// The connected call may be made a conference.
    /// </summary>
    public bool IsConferencePossible
    {
        get => _isConferencePossible;
        private set => Set(ref _isConferencePossible, value, _isConferencePossibleChanged);
    }

    /// <summary>
    /// The user's own call in a conference room, as against the legs of the other parties.
    /// </summary>
    public bool IsOwnConferenceCall
    {
        get => _isOwnConferenceCall;
        private set => Set(ref _isOwnConferenceCall, value, _isOwnConferenceCallChanged);
    }

    public bool IsConferenceAdmin
    {
        get => _isConferenceAdmin;
        private set => Set(ref _isConferenceAdmin, value, _isConferenceAdminChanged);
    }

    /// <summary>
    /// The conference room that the call is in; empty outside of a conference.
    /// </summary>
    public string ConferenceRoomId
    {
        get => _conferenceRoomId;
        private set => Set(ref _conferenceRoomId, value, _conferenceRoomIdChanged);
    }

    public bool IsConferenceListening
    {
        get => _isConferenceListening;
        private set => Set(ref _isConferenceListening, value, _isConferenceListeningChanged);
    }

    public bool IsConferenceMuted
    {
        get => _isConferenceMuted;
        private set => Set(ref _isConferenceMuted, value, _isConferenceMutedChanged);
    }

    /// <summary>
    /// The party raised the hand to speak in the conference.
    /// </summary>
    public bool DoesWantToSpeakToConference
    {
        get => _doesWantToSpeakToConference;
        private set => Set(ref _doesWantToSpeakToConference, value, _doesWantToSpeakToConferenceChanged);
    }

    public bool IsConferenceTalking
    {
        get => _isConferenceTalking;
        private set => Set(ref _isConferenceTalking, value, _isConferenceTalkingChanged);
    }

    public bool IsPlayDtmfPossible
    {
        get => _isPlayDtmfPossible;
        private set => Set(ref _isPlayDtmfPossible, value, _isPlayDtmfPossibleChanged);
    }

    /// <summary>
    /// A call from a door station, with a camera and a DTMF code that opens the door.
    /// </summary>
    public bool IsDoorLineCall
    {
        get => _isDoorLineCall;
        private set => Set(ref _isDoorLineCall, value, _isDoorLineCallChanged);
    }

    public string DoorLineDtmfCode
    {
        get => _doorLineDtmfCode;
        private set => Set(ref _doorLineDtmfCode, value, _doorLineDtmfCodeChanged);
    }

    public string DoorLineCamUrl
    {
        get => _doorLineCamUrl;
        private set => Set(ref _doorLineCamUrl, value, _doorLineCamUrlChanged);
    }

    /// <summary>
    /// The called party was busy and a callback when it is free may be requested or removed.
    /// </summary>
    public bool IsCallbackOnBusyPossible { get; private set; }

    public IObservable<UciCallState> UciCallStateChanged => _uciCallStateChanged.AsObservable();
    public IObservable<bool> IsCallerChanged => _isCallerChanged.AsObservable();
    public IObservable<string> OwnNumberChanged => _ownNumberChanged.AsObservable();
    public IObservable<string> OwnNameChanged => _ownNameChanged.AsObservable();
    public IObservable<string> PeerNumberChanged => _peerNumberChanged.AsObservable();
    public IObservable<string> PeerNameChanged => _peerNameChanged.AsObservable();
    public IObservable<string> PeerAvatarHashChanged => _peerAvatarHashChanged.AsObservable();
    public IObservable<string> PeerJabberIdChanged => _peerJabberIdChanged.AsObservable();
    public IObservable<string> ConsultationCallReferenceChanged => _consultationCallReferenceChanged.AsObservable();
    public IObservable<string> ForwarderNumberChanged => _forwarderNumberChanged.AsObservable();
    public IObservable<string> ForwarderNameChanged => _forwarderNameChanged.AsObservable();
    public IObservable<UciForwardType> ForwardTypeChanged => _forwardTypeChanged.AsObservable();
    public IObservable<DateTime> ConnectedTimestampChanged => _connectedTimestampChanged.AsObservable();
    public IObservable<bool> IsMutedChanged => _isMutedChanged.AsObservable();
    public IObservable<bool> IsMonitoringCallChanged => _isMonitoringCallChanged.AsObservable();
    public IObservable<bool> IsAnswerCallPossibleChanged => _isAnswerCallPossibleChanged.AsObservable();
    public IObservable<bool> IsGrabVoicemailBoxCallPossibleChanged => _isGrabVoicemailBoxCallPossibleChanged.AsObservable();
    public IObservable<bool> IsResumeCallPossibleChanged => _isResumeCallPossibleChanged.AsObservable();
    public IObservable<bool> IsMutePossibleChanged => _isMutePossibleChanged.AsObservable();
    public IObservable<bool> IsConsultationCallChanged => _isConsultationCallChanged.AsObservable();
    public IObservable<bool> IsConferencePossibleChanged => _isConferencePossibleChanged.AsObservable();
    public IObservable<bool> IsOwnConferenceCallChanged => _isOwnConferenceCallChanged.AsObservable();
    public IObservable<bool> IsConferenceAdminChanged => _isConferenceAdminChanged.AsObservable();
    public IObservable<string> ConferenceRoomIdChanged => _conferenceRoomIdChanged.AsObservable();
    public IObservable<bool> IsConferenceListeningChanged => _isConferenceListeningChanged.AsObservable();
    public IObservable<bool> IsConferenceMutedChanged => _isConferenceMutedChanged.AsObservable();
    public IObservable<bool> DoesWantToSpeakToConferenceChanged => _doesWantToSpeakToConferenceChanged.AsObservable();
    public IObservable<bool> IsConferenceTalkingChanged => _isConferenceTalkingChanged.AsObservable();
    public IObservable<bool> IsPlayDtmfPossibleChanged => _isPlayDtmfPossibleChanged.AsObservable();
    public IObservable<bool> IsDoorLineCallChanged => _isDoorLineCallChanged.AsObservable();
    public IObservable<string> DoorLineDtmfCodeChanged => _doorLineDtmfCodeChanged.AsObservable();
    public IObservable<string> DoorLineCamUrlChanged => _doorLineCamUrlChanged.AsObservable();

    /// <summary>
    /// A call of the user. The id of the own soft phone tells whether the call runs on it.
    /// </summary>
    public CallParticipant(Call call, string ownSoftPhoneId)
    {
        _connectedTimestamp = call.getTimestamp() != null ? call.getTimestamp().ConvertUciTimestamp() : DateTime.Now;
        UpdateFromUciCall(call, ownSoftPhoneId);
    }

    /// <summary>
    /// Another party's leg in a conference room.
    /// </summary>
    public CallParticipant(ConferenceCall conferenceCall, string ownSoftPhoneId)
    {
        _isConferenceLeg = true;
        _connectedTimestamp = DateTime.Now;
        UpdateFromConferenceCall(conferenceCall);
    }

    /// <summary>
    /// Takes the call's state; the state is announced last, when everything else is current.
    /// </summary>
    public void UpdateFromUciCall(Call call, string ownSoftPhoneId)
    {
        var uciCallState = UciUtils.ConvertCallState(call.getState());
        var isCaller = call.isCaller()?.booleanValue() == true;

        CallParticipantId = call.getId() ?? string.Empty;
        IsCaller = isCaller;
        OwnNumber = (isCaller ? call.getCallerNumber() : call.getCalledNumber()) ?? string.Empty;
        OwnName = (isCaller ? call.getCallerName() : call.getCalledName()) ?? string.Empty;
        PeerNumber = (isCaller ? call.getCalledNumber() : call.getCallerNumber()) ?? string.Empty;
        PeerName = (isCaller ? call.getCalledName() : call.getCallerName()) ?? string.Empty;
        PeerAvatarHash = call.getAvatarHash() ?? string.Empty;
        PeerJabberId = call.getJabberId() ?? string.Empty;
        ConsultationCallReference = call.getReferenceOfConsultation() ?? string.Empty;
        ForwarderNumber = call.getForwarderCallerIdNumber() ?? string.Empty;
        ForwarderName = call.getForwarderCallerIdName() ?? string.Empty;
        ForwardType = call.getForwardType() == null ? UciForwardType.None : (UciForwardType)call.getForwardType().ordinal();
        if (call.getConnectedTimestamp() != null)
        {
            ConnectedTimestamp = call.getConnectedTimestamp().ConvertUciTimestamp();
        }

        IsMonitoringCall = call.isRecorder()?.booleanValue() == true;
        IsConsultationCall = call.isConsultationCall();
        ConferenceRoomId = call.getConferenceRoomId() ?? string.Empty;
        IsOwnConferenceCall = !string.IsNullOrEmpty(ConferenceRoomId);
        IsConferenceAdmin = call.isConferenceAdmin();
        DoorLineDtmfCode = call.getDoorlineDtmfCode() ?? string.Empty;
        DoorLineCamUrl = call.getDoorlineCamUrl() ?? string.Empty;
        IsDoorLineCall = !string.IsNullOrEmpty(DoorLineCamUrl) || !string.IsNullOrEmpty(DoorLineDtmfCode);
        _isOnOwnSoftPhone = IsOnSoftPhone(call, ownSoftPhoneId);

        UpdatePossibleActions(uciCallState);
        UciCallState = uciCallState;
    }

    /// <summary>
    /// A leg takes everything from the conference call; the user's own call takes only how it
    /// takes part in the room (listening, muted, talking, hand raised).
    /// </summary>
    public void UpdateFromConferenceCall(ConferenceCall conferenceCall)
    {
        var uciCallState = UciUtils.ConvertCallState(conferenceCall.getState());
        if (_isConferenceLeg)
        {
            CallParticipantId = conferenceCall.getId() ?? string.Empty;
            PeerNumber = conferenceCall.getNumber() ?? string.Empty;
            PeerName = conferenceCall.getName() ?? string.Empty;
            PeerAvatarHash = conferenceCall.getAvatarHash() ?? string.Empty;
            PeerJabberId = conferenceCall.getJabberId() ?? string.Empty;
            if (conferenceCall.getEnteredTimestamp() != null)
            {
                ConnectedTimestamp = conferenceCall.getEnteredTimestamp().ConvertUciTimestamp();
            }

            ConferenceRoomId = conferenceCall.getRoomId() ?? string.Empty;
            IsConferenceAdmin = conferenceCall.isAdmin()?.booleanValue() == true;
        }

        IsConferenceListening = conferenceCall.isListening()?.booleanValue() != false;
        IsConferenceMuted = conferenceCall.isMuted()?.booleanValue() == true;
        IsConferenceTalking = conferenceCall.isTalking()?.booleanValue() == true;
        DoesWantToSpeakToConference = conferenceCall.getWantToSpeak()?.intValue() > 0;

        if (_isConferenceLeg)
        {
            UciCallState = uciCallState;
        }
    }

    /// <summary>
    /// The actions of a call follow from its state. A conference leg offers none of them, so this
    /// is for the user's calls only.
    /// </summary>
    private void UpdatePossibleActions(UciCallState uciCallState)
    {
        var isRunning = uciCallState is UciCallState.Connected or UciCallState.Conference or UciCallState.Consult
                                        or UciCallState.ConferenceConsult;

        IsAnswerCallPossible = uciCallState is UciCallState.RingingInitiatorOutgoing or UciCallState.PendingInitiatorOutgoing;
        IsGrabVoicemailBoxCallPossible = uciCallState == UciCallState.Voicemail;
        IsResumeCallPossible = uciCallState == UciCallState.Parked;
        IsConferencePossible = uciCallState == UciCallState.Connected;
        IsPlayDtmfPossible = isRunning || uciCallState is UciCallState.VoicemailMain or UciCallState.LoginLogout;
        IsMutePossible = isRunning && (_isOnOwnSoftPhone || !string.IsNullOrEmpty(ConferenceRoomId));
        IsCallbackOnBusyPossible = uciCallState == UciCallState.CCBS;
    }

    /// <summary>
    /// A channel of the call belongs to the soft phone: "SIP/11-0000001a" to the phone "SIP/11"
    /// or "11".
    /// </summary>
    private static bool IsOnSoftPhone(Call call, string ownSoftPhoneId)
    {
        if (string.IsNullOrEmpty(ownSoftPhoneId))
        {
            return false;
        }

        var sipUser = ownSoftPhoneId.Substring(ownSoftPhoneId.IndexOf('/') + 1);
        return call.getChannelNames()
                   .ConvertToStringList()
                   .Select(channelName => channelName.Substring(channelName.IndexOf('/') + 1))
                   .Any(channel => channel == sipUser || channel.StartsWith(sipUser + "-", StringComparison.Ordinal));
    }

    private static void Set<T>(ref T field, T value, Subject<T> changed)
    {
        if (EqualityComparer<T>.Default.Equals(field, value))
        {
            return;
        }

        field = value;
        changed.OnNext(value);
    }
}
