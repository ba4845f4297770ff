/*
 * Mirrors a CallParticipant as bindable properties. The constructor first copies every current
 * value into the backing fields, then subscribes to the participant's per-property change
 * observables and writes each update back through the matching setter. Each setter goes through
 * SetAndRaise, which stores the value and raises PropertyChanged only when the new value differs,
 * so repeated identical updates cause no extra notifications. Two properties are derived rather
 * than copied: IsAnswerOrResumeCallPossible combines the answer and resume flags, and
 * IsConferenceParticipant comes from the conference room id. All subscriptions are bundled into
 * one disposable, and Dispose releases it so the proxy stops following the participant.
 */
using System;
using System.Reactive.Disposables;
using DynamicData.Binding;
using CYTEREN.Domain.Models.Calls;

namespace CYTEREN.UI.Models.Proxies {
    public class CallParticipantProxy : AbstractNotifyPropertyChanged, IDisposable {
        /// <summary>
        /// Tears down every subscription made in the constructor. It is built with
        /// Disposable.Create, so its action runs at most once, however often Dispose is called.
        /// </summary>
        readonly IDisposable? _cleanUp;

        /// <summary>
        /// The backing fields are written only through the property setters below, so every change
        /// passes through SetAndRaise and raises PropertyChanged once per actual change.
        /// </summary>
        bool _isDoorLineCall;
        string? _doorLineDtmfCode;
        string? _doorLineCamUrl;
        UciCallState _uciCallState;
        bool _isCaller;
        string? _ownNumber;
        string? _ownName;
        string? _peerNumber;
        string? _peerName;
        string? _peerAvatarHash;
        string? _peerJabberId;
        string? _forwarderName;
        string? _forwarderNumber;
        string? _consultationCallReference;
        UciForwardType _forwardType;
        DateTime _connectedTimestamp;
        bool _isAnswerCallPossible;
        bool _isGrabVoicemailBoxCallPossible;
        bool _isResumeCallPossible;
        /// <summary>
        /// A derived flag with no single counterpart on the participant; both the answer handler
        /// and the resume handler keep it in step.
        /// </summary>
        bool _isAnswerOrResumeCallPossible;
        bool _isMuted;
        bool _isMonitoringCall;
        bool _isConsultationCall;
        bool _isMutePossible;
        bool _isConferencePossible;
        bool _isOwnConferenceCall;
        bool _isConferenceAdmin;
        /// <summary>
        /// Derived from whether the participant has a conference room id, not copied from a flag.
        /// </summary>
        bool _isConferenceParticipant;
        bool _isConferenceListening;
        bool _isConferenceMuted;
        bool _doesWantToSpeakToConference;
        bool _isConferenceTalking;
        bool _isPlayDtmfPossible;

        public bool IsDoorLineCall {
            get => _isDoorLineCall;
            set => SetAndRaise(ref _isDoorLineCall, value);
        }

        public string? DoorLineDtmfCode {
            get => _doorLineDtmfCode;
            set => SetAndRaise(ref _doorLineDtmfCode, value);
        }

        public string? DoorLineCamUrl {
            get => _doorLineCamUrl;
            set => SetAndRaise(ref _doorLineCamUrl, value);
        }

        public UciCallState UciCallState {
            get => _uciCallState;
            set => SetAndRaise(ref _uciCallState, value);
        }

        public bool IsCaller {
            get => _isCaller;
            set => SetAndRaise(ref _isCaller, value);
        }

        public string? OwnNumber {
            get => _ownNumber;
            set => SetAndRaise(ref _ownNumber, value);
        }

        public string? OwnName {
            get => _ownName;
            set => SetAndRaise(ref _ownName, value);
        }

        public string? PeerNumber {
            get => _peerNumber;
            set => SetAndRaise(ref _peerNumber, value);
        }

        public string? PeerName {
            get => _peerName;
            set => SetAndRaise(ref _peerName, value);
        }

        public string? PeerAvatarHash {
            get => _peerAvatarHash;
            set => SetAndRaise(ref _peerAvatarHash, value);
        }

        public string? PeerJabberId {
            get => _peerJabberId;
            set => SetAndRaise(ref _peerJabberId, value);
        }

        public string? ConsultationCallReference {
            get => _consultationCallReference;
            set => SetAndRaise(ref _consultationCallReference, value);
        }

        public string? ForwarderName {
            get => _forwarderName;
            set => SetAndRaise(ref _forwarderName, value);
        }

        public string? ForwarderNumber {
            get => _forwarderNumber;
            set => SetAndRaise(ref _forwarderNumber, value);
        }

        public UciForwardType ForwardType {
            get => _forwardType;
            set => SetAndRaise(ref _forwardType, value);
        }

        public DateTime ConnectedTimestamp {
            get => _connectedTimestamp;
            set => SetAndRaise(ref _connectedTimestamp, value);
        }

        public bool IsMuted {
            get => _isMuted;
            set => SetAndRaise(ref _isMuted, value);
        }

        public bool IsMonitoringCall {
            get => _isMonitoringCall;
            set => SetAndRaise(ref _isMonitoringCall, value);
        }

        /// <summary>
        /// The raw answer flag from the participant; it also feeds IsAnswerOrResumeCallPossible.
        /// </summary>
        public bool IsAnswerCallPossible {
            get => _isAnswerCallPossible;
            set => SetAndRaise(ref _isAnswerCallPossible, value);
        }

        public bool IsGrabVoicemailBoxCallPossible {
            get => _isGrabVoicemailBoxCallPossible;
            set => SetAndRaise(ref _isGrabVoicemailBoxCallPossible, value);
        }

        /// <summary>
        /// The raw resume flag from the participant; it also feeds IsAnswerOrResumeCallPossible.
        /// </summary>
        public bool IsResumeCallPossible {
            get => _isResumeCallPossible;
            set => SetAndRaise(ref _isResumeCallPossible, value);
        }

        /// <summary>
        /// True when either answering or resuming is allowed. For example, answer false and resume
        /// true gives true; if resume later turns false, the resume handler recomputes it to false.
        /// </summary>
        public bool IsAnswerOrResumeCallPossible {
            get => _isAnswerOrResumeCallPossible;
            set => SetAndRaise(ref _isAnswerOrResumeCallPossible, value);
        }

        public bool IsMutePossible {
            get => _isMutePossible;
            set => SetAndRaise(ref _isMutePossible, value);
        }

        public bool IsConsultationCall {
            get => _isConsultationCall;
            set => SetAndRaise(ref _isConsultationCall, value);
        }

        public bool IsConferencePossible {
            get => _isConferencePossible;
            set => SetAndRaise(ref _isConferencePossible, value);
        }

        public bool IsOwnConferenceCall {
            get => _isOwnConferenceCall;
            set => SetAndRaise(ref _isOwnConferenceCall, value);
        }

        public bool IsConferenceAdmin {
            get => _isConferenceAdmin;
            set => SetAndRaise(ref _isConferenceAdmin, value);
        }

        /// <summary>
        /// True for any non-null, non-empty ConferenceRoomId; a null id and an empty string both
        /// give false.
        /// </summary>
        public bool IsConferenceParticipant {
            get => _isConferenceParticipant;
            set => SetAndRaise(ref _isConferenceParticipant, value);
        }

        public bool IsConferenceListening {
            get => _isConferenceListening;
            set => SetAndRaise(ref _isConferenceListening, value);
        }

        public bool IsConferenceMuted {
            get => _isConferenceMuted;
            set => SetAndRaise(ref _isConferenceMuted, value);
        }

        public bool DoesWantToSpeakToConference {
            get => _doesWantToSpeakToConference;
            set => SetAndRaise(ref _doesWantToSpeakToConference, value);
        }

        public bool IsConferenceTalking {
            get => _isConferenceTalking;
            set => SetAndRaise(ref _isConferenceTalking, value);
        }

        public bool IsPlayDtmfPossible {
            get => _isPlayDtmfPossible;
            set => SetAndRaise(ref _isPlayDtmfPossible, value);
        }

        /// <summary>
        /// Read live from the wrapped participant on every access; no PropertyChanged is ever
        /// raised for it.
        /// </summary>
        public string CallParticipantId => CallParticipant.CallParticipantId;
        /// <summary>
        /// The wrapped domain object, reachable from code in this assembly so it can get at the
        /// participant behind the proxy.
        /// </summary>
        internal CallParticipant CallParticipant { get; }

        /// <summary>
        /// Values are copied before any subscription exists, so the proxy is fully populated at
        /// once instead of waiting for a first change notification. The setter calls here do raise
        /// PropertyChanged, but no handler can be attached yet.
        /// </summary>
        public CallParticipantProxy(CallParticipant callParticipant) {
            CallParticipant = callParticipant;
            IsDoorLineCall = callParticipant.IsDoorLineCall;
            DoorLineCamUrl = callParticipant.DoorLineCamUrl;
            DoorLineDtmfCode = callParticipant.DoorLineDtmfCode;
            UciCallState = callParticipant.UciCallState;
            IsCaller = callParticipant.IsCaller;
            OwnNumber = callParticipant.OwnNumber;
            OwnName = callParticipant.OwnName;
            PeerNumber = callParticipant.PeerNumber;
            PeerName = callParticipant.PeerName;
            PeerAvatarHash = callParticipant.PeerAvatarHash;
            PeerJabberId = callParticipant.PeerJabberId;
            ConsultationCallReference = callParticipant.ConsultationCallReference;
            ForwarderNumber = callParticipant.ForwarderNumber;
            ForwarderName = callParticipant.ForwarderName;
            ForwardType = callParticipant.ForwardType;
            ConnectedTimestamp = callParticipant.ConnectedTimestamp;
            IsMuted = callParticipant.IsMuted;
            IsMonitoringCall = callParticipant.IsMonitoringCall;
            IsAnswerCallPossible = callParticipant.IsAnswerCallPossible;
            // The two flags are combined here as well, so the derived value is correct even before
            // either flag changes.
            IsAnswerOrResumeCallPossible = callParticipant.IsAnswerCallPossible || callParticipant.IsResumeCallPossible;
            IsGrabVoicemailBoxCallPossible = callParticipant.IsGrabVoicemailBoxCallPossible;
            IsResumeCallPossible = callParticipant.IsResumeCallPossible;
            IsMutePossible = callParticipant.IsMutePossible;
            IsConferencePossible = callParticipant.IsConferencePossible;
            IsConsultationCall = callParticipant.IsConsultationCall;
            IsOwnConferenceCall = callParticipant.IsOwnConferenceCall;
            IsConferenceAdmin = callParticipant.IsConferenceAdmin;
            // A null or empty room id counts as not being in a conference.
            IsConferenceParticipant = !string.IsNullOrEmpty(callParticipant.ConferenceRoomId);
            IsConferenceListening = callParticipant.IsConferenceListening;
            IsConferenceMuted = callParticipant.IsConferenceMuted;
            DoesWantToSpeakToConference = callParticipant.DoesWantToSpeakToConference;
            IsConferenceTalking = callParticipant.IsConferenceTalking;
            IsPlayDtmfPossible = callParticipant.IsPlayDtmfPossible;

            // Each observable is matched to exactly one property. These three door-line handlers
            // store the value the observable pushes. The handlers that follow ignore the payload
            // and re-read the participant, so they store whatever the participant holds when the
            // handler runs.
            var isDoorLineCallChanged = callParticipant.IsDoorLineCallChanged.Subscribe(isDoorLineCall => { IsDoorLineCall = isDoorLineCall; });
            var doorLineDtmfCodeChanged = callParticipant.DoorLineDtmfCodeChanged.Subscribe(doorLineDtmfCode => { DoorLineDtmfCode = doorLineDtmfCode; });
            var doorLineCamUrlChanged = callParticipant.DoorLineCamUrlChanged.Subscribe(doorLineCamUrl => { DoorLineCamUrl = doorLineCamUrl; });
            // The payload is discarded; the participant's current UciCallState is read instead.
            var uciCallStateRefresher = callParticipant.UciCallStateChanged.Subscribe(_ => { UciCallState = callParticipant.UciCallState; });
            var isCallerRefresher = callParticipant.IsCallerChanged.Subscribe(_ => { IsCaller = callParticipant.IsCaller; });
            var ownNumberRefresher = callParticipant.OwnNumberChanged.Subscribe(_ => { OwnNumber = callParticipant.OwnNumber; });
            var ownNameRefresher = callParticipant.OwnNameChanged.Subscribe(_ => { OwnName = callParticipant.OwnName; });
            var peerNumberRefresher = callParticipant.PeerNumberChanged.Subscribe(_ => { PeerNumber = callParticipant.PeerNumber; });
            var peerNameRefresher = callParticipant.PeerNameChanged.Subscribe(_ => { PeerName = callParticipant.PeerName; });
            var peerAvatarHashRefresher = callParticipant.PeerAvatarHashChanged.Subscribe(_ => { PeerAvatarHash = callParticipant.PeerAvatarHash; });
            var peerJabberIdRefresher = callParticipant.PeerJabberIdChanged.Subscribe(_ => { PeerJabberId = callParticipant.PeerJabberId; });
            var consultationCallReferenceRefresher = callParticipant.ConsultationCallReferenceChanged.Subscribe(_ => { ConsultationCallReference = callParticipant.ConsultationCallReference; });
            var forwarderNumberRefresher = callParticipant.ForwarderNumberChanged.Subscribe(_ => { ForwarderNumber = callParticipant.ForwarderNumber; });
            var forwarderNameRefresher = callParticipant.ForwarderNameChanged.Subscribe(_ => { ForwarderName = callParticipant.ForwarderName; });
            var forwardTypeRefresher = callParticipant.ForwardTypeChanged.Subscribe(_ => { ForwardType = callParticipant.ForwardType; });
            var connectedTimestampRefresher = callParticipant.ConnectedTimestampChanged.Subscribe(_ => { ConnectedTimestamp = callParticipant.ConnectedTimestamp; });
            var isMutedRefresher = callParticipant.IsMutedChanged.Subscribe(_ => { IsMuted = callParticipant.IsMuted; });
            var isMonitoringCallRefresher = callParticipant.IsMonitoringCallChanged.Subscribe(_ => { IsMonitoringCall = callParticipant.IsMonitoringCall; });
            // The answer and resume handlers each update their own flag and then recompute the
            // combined one, because a change in either can flip it. For example, if answer goes
            // from true to false while resume stays true, IsAnswerOrResumeCallPossible stays true.
            var isAnswerCallPossible = callParticipant.IsAnswerCallPossibleChanged.Subscribe(_ => {
                IsAnswerCallPossible = callParticipant.IsAnswerCallPossible;
                IsAnswerOrResumeCallPossible = callParticipant.IsAnswerCallPossible || callParticipant.IsResumeCallPossible;
            });
            // The remaining handlers each copy one participant property into the matching proxy
            // property; only the conference room handler derives a value.
            var isGrabVoicemailBoxCallPossible = callParticipant.IsGrabVoicemailBoxCallPossibleChanged.Subscribe(_ => { IsGrabVoicemailBoxCallPossible = callParticipant.IsGrabVoicemailBoxCallPossible; });
            var isResumeCallPossible = callParticipant.IsResumeCallPossibleChanged.Subscribe(_ => {
                IsResumeCallPossible = callParticipant.IsResumeCallPossible;
                IsAnswerOrResumeCallPossible = callParticipant.IsAnswerCallPossible || callParticipant.IsResumeCallPossible;
            });
            var isMutePossible = callParticipant.IsMutePossibleChanged.Subscribe(_ => { IsMutePossible = callParticipant.IsMutePossible; });
            var isConsultationCall = callParticipant.IsConsultationCallChanged.Subscribe(_ => { IsConsultationCall = callParticipant.IsConsultationCall; });
            var isConferencePossible = callParticipant.IsConferencePossibleChanged.Subscribe(_ => { IsConferencePossible = callParticipant.IsConferencePossible; });
            var isOwnConferenceCall = callParticipant.IsOwnConferenceCallChanged.Subscribe(_ => { IsOwnConferenceCall = callParticipant.IsOwnConferenceCall; });
            var isConferenceAdmin = callParticipant.IsConferenceAdminChanged.Subscribe(_ => { IsConferenceAdmin = callParticipant.IsConferenceAdmin; });
            // Only the derived flag is stored; this proxy does not expose the room id itself.
            var conferenceRoomId = callParticipant.ConferenceRoomIdChanged.Subscribe(_ => { IsConferenceParticipant = !string.IsNullOrEmpty(callParticipant.ConferenceRoomId); });
            var isConferenceListening = callParticipant.IsConferenceListeningChanged.Subscribe(_ => { IsConferenceListening = callParticipant.IsConferenceListening; });
            var isConferenceMuted = callParticipant.IsConferenceMutedChanged.Subscribe(_ => { IsConferenceMuted = callParticipant.IsConferenceMuted; });
            var doesWantToSpeakToConference = callParticipant.DoesWantToSpeakToConferenceChanged.Subscribe(_ => { DoesWantToSpeakToConference = callParticipant.DoesWantToSpeakToConference; });
            var isConferenceTalking = callParticipant.IsConferenceTalkingChanged.Subscribe(_ => { IsConferenceTalking = callParticipant.IsConferenceTalking; });
            var isPlayDtmfPossible = callParticipant.IsPlayDtmfPossibleChanged.Subscribe(_ => { IsPlayDtmfPossible = callParticipant.IsPlayDtmfPossible; });
            // One disposable releases all 32 subscriptions created above. Once it has been
            // disposed, nothing from the participant reaches this proxy.
            _cleanUp = Disposable.Create(() => {
                uciCallStateRefresher.Dispose();
                isCallerRefresher.Dispose();
                ownNumberRefresher.Dispose();
                ownNameRefresher.Dispose();
                peerNumberRefresher.Dispose();
                peerNameRefresher.Dispose();
                peerAvatarHashRefresher.Dispose();
                peerJabberIdRefresher.Dispose();
                consultationCallReferenceRefresher.Dispose();
                forwarderNumberRefresher.Dispose();
                forwarderNameRefresher.Dispose();
                forwardTypeRefresher.Dispose();
                connectedTimestampRefresher.Dispose();
                isMutedRefresher.Dispose();
                isMonitoringCallRefresher.Dispose();
                isAnswerCallPossible.Dispose();
                isGrabVoicemailBoxCallPossible.Dispose();
                isResumeCallPossible.Dispose();
                isMutePossible.Dispose();
                isConsultationCall.Dispose();
                isConferencePossible.Dispose();
                isOwnConferenceCall.Dispose();
                isConferenceAdmin.Dispose();
                conferenceRoomId.Dispose();
                isConferenceListening.Dispose();
                isConferenceMuted.Dispose();
                doesWantToSpeakToConference.Dispose();
                isConferenceTalking.Dispose();
                isPlayDtmfPossible.Dispose();
                isDoorLineCallChanged.Dispose();
                doorLineDtmfCodeChanged.Dispose();
                doorLineCamUrlChanged.Dispose();
            });
        }

        /// <summary>
        /// After disposal the proxy keeps its last values but no longer follows the participant.
        /// Calling Dispose again has no further effect.
        /// </summary>
        public void Dispose() {
            _cleanUp?.Dispose();
        }
    }
}
