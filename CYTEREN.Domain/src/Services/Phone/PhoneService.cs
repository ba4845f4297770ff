/*
 * Keeps a grouped view of the user's calls and sends the user's call actions to the server. The
 * event service delivers call, conference-leg and callback states to OnEventReceived. An update
 * method then changes the id-to-group map, the last call states and the room ids under one lock,
 * and PublishCallGroups recomputes the primary group and the group count. Subscribers see the
 * group list through Connect and the two subjects. Each action is queued as a background request
 * through Run, and the methods that place, answer, resume or grab calls use the primary phone id
 * taken from the phone service's subscription. A lost connection or a data cleanup empties all
 * state.
 */
using System.Reactive.Linq;
using System.Reactive.Subjects;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using DynamicData;
using NLog;
using SolvaRia.Headsets.Headsets;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.SIP.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;

namespace CYTEREN.Domain.Services.Phone;

/// <summary>
/// Keeps the user's calls as call groups from the server's call, conference call and callback
/// states, and carries out the call actions: through the UCI call, conference, callback and
/// function key services, and through the soft phone for the calls that ring or run on it. Calls
/// are placed and answered on the primary phone. The headset's dial and redial buttons place calls.
/// </summary>
public class PhoneService : IPhoneService, IDisposable
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    /// <summary>
    /// The dependencies are nullable because the locator may return none. The event, phone, SIP and
    /// converter services are reached through null checks, and the others are called with the
    /// null-forgiving operator.
    /// </summary>
    private readonly IEventService? _eventService;
    private readonly IUciCallService? _uciCallService;
    private readonly IUciConferenceService? _uciConferenceService;
    private readonly IUciPhoneService? _uciPhoneService;
    private readonly IUciCallCompletionBusySubscriberService? _uciCallCompletionBusySubscriberService;
    private readonly IUciFunctionKeyService? _uciFunctionKeyService;
    private readonly ISipService? _sipService;
    private readonly IPhoneNumberConverterService? _phoneNumberConverterService;

    /// <summary>
    /// Guards the maps, the set of numbers being placed and the changes to the group list.
    /// PublishCallGroups takes it again through GetLongestRingingCallId, which a C# lock allows on
    /// the same thread.
    /// </summary>
    private readonly object _lock = new();
    /// <summary>
    /// Holds each group once, even when several call, leg or callback ids in _callGroupsById point
    /// to it.
    /// </summary>
    private readonly SourceList<CallGroup> _callGroups = new();

    /// <summary>
    /// The group of each call, conference leg and callback, by its id.
    /// </summary>
    private readonly Dictionary<string, CallGroup> _callGroupsById = new();

    /// <summary>
    /// The last state of each UCI call, by its id.
    /// </summary>
    private readonly Dictionary<string, Call> _calls = new();

    /// <summary>
    /// The conference room of each conference leg, by its id.
    /// </summary>
    private readonly Dictionary<string, string> _conferenceRoomIds = new();

    /// <summary>
    /// The numbers being dialled until the server has answered the request.
    /// </summary>
    private readonly HashSet<string> _numbersBeingPlaced = new();

    /// <summary>
    /// Starts with null and replays the current primary group to each new subscriber. HangupCall
    /// also reads its Value as the default call.
    /// </summary>
    private readonly BehaviorSubject<CallGroup?> _primaryCallGroupChanged = new(null);
    /// <summary>
    /// Counts groups, not single calls.
    /// </summary>
    private readonly BehaviorSubject<int> _ongoingCallsCountChanged = new(0);
    /// <summary>
    /// Disposed in Dispose.
    /// </summary>
    private readonly IDisposable? _primaryPhoneSubscribe;
    /// <summary>
    /// Stays empty until the phone service reports a primary phone.
    /// </summary>
    private string _primaryPhoneId = string.Empty;
    /// <summary>
    /// Holds the number after cleaning, as the last accepted request stored it, for the headset's
    /// redial.
    /// </summary>
    private string? _lastDialedNumber;

    /// <summary>
    /// OnEventReceived acts on the five event types listed below.
    /// </summary>
    public List<EventTypeFilter> EventTypeFilters { get; } = new()
    {
        EventTypeFilter.CallEvents,
        EventTypeFilter.ConnectionEvents,
        EventTypeFilter.HardwareEvents
    };

    public List<EventType> EventTypes { get; } = new()
    {
        EventType.UciCallStateEvent,
        EventType.UciConferenceCallStateEvent,
        EventType.UciCcbsEvent,
        EventType.UciConnectionStateEvent,
        EventType.HeadsetActionEvent
    };

    /// <summary>
    /// AsObservable keeps callers from pushing values into the subject.
    /// </summary>
    public IObservable<CallGroup?> PrimaryCallGroupChanged => _primaryCallGroupChanged.AsObservable();

    public IObservable<int> OngoingCallsCountChanged => _ongoingCallsCountChanged.AsObservable();

    public PhoneService(IEventService? eventService = null,
                        IUciCallService? uciCallService = null,
                        IUciConferenceService? uciConferenceService = null,
                        IUciPhoneService? uciPhoneService = null,
                        IUciCallCompletionBusySubscriberService? uciCallCompletionBusySubscriberService = null,
                        IUciFunctionKeyService? uciFunctionKeyService = null,
                        ISipService? sipService = null,
                        IPhoneNumberConverterService? phoneNumberConverterService = null)
    {
        // Each dependency comes from the argument, or else from the service locator.
        _eventService = eventService ?? Locator.Current.GetService<IEventService>();
        _uciCallService = uciCallService ?? Locator.Current.GetService<IUciCallService>();
        _uciConferenceService = uciConferenceService ?? Locator.Current.GetService<IUciConferenceService>();
        _uciPhoneService = uciPhoneService ?? Locator.Current.GetService<IUciPhoneService>();
        _uciCallCompletionBusySubscriberService = uciCallCompletionBusySubscriberService
                                                  ?? Locator.Current.GetService<IUciCallCompletionBusySubscriberService>();
        _uciFunctionKeyService = uciFunctionKeyService ?? Locator.Current.GetService<IUciFunctionKeyService>();
        _sipService = sipService ?? Locator.Current.GetService<ISipService>();
        _phoneNumberConverterService = phoneNumberConverterService ?? Locator.Current.GetService<IPhoneNumberConverterService>();

        // A null phone id is stored as an empty string, so the requests below never pass null.
        _primaryPhoneSubscribe = _uciPhoneService?.PrimaryPhoneChanged.Subscribe(phoneId => _primaryPhoneId = phoneId ?? string.Empty);

        // Registration comes last, so the service is fully built before the event service holds
        // it.
        _eventService?.Register(this);
    }

    public IObservable<IChangeSet<CallGroup>> Connect()
    {
        // A subscriber first receives the current groups as one change set, then each later
        // change.
        return _callGroups.Connect();
    }

    #region Placing calls

    public void PlaceCallWithPhone(string phoneNumber, string callerName = "", PhoneNumberSource phoneNumberSource = PhoneNumberSource.Manual, string role = "")
    {
        // An empty or null input gives an empty string; otherwise the converter's dial string is
        // used.
        var number = CleanNumber(phoneNumber, phoneNumberSource);
        if (string.IsNullOrEmpty(number))
        {
            Logger.Warn($"Nothing to dial in '{phoneNumber}' from {phoneNumberSource}");
            return;
        }

        // The check and the mark happen under one lock, so of two concurrent requests for the same
        // number only the first goes through.
        lock (_lock)
        {
            // A second request for a number that is being called would give a second call.
            if (_numbersBeingPlaced.Contains(number) || _calls.Values.Any(call => IsCallTo(call, number)))
            {
                Logger.Info($"{number} is already being called");
                return;
            }

            _numbersBeingPlaced.Add(number);
            _lastDialedNumber = number;
        }

        Logger.Info($"Place call to {number} ({callerName}, {role}) from {phoneNumberSource} on {_primaryPhoneId}");
        // Run returns at once; the request runs in the background.
        Run(async () =>
        {
            try
            {
                // The returned id is only logged. The call itself joins the groups later, when its
                // UciCallStateEvent arrives.
                var callId = await _uciCallService!.PlaceCallWithPhoneAsync(_primaryPhoneId, string.Empty, number);
                Logger.Debug($"Call {callId} placed to {number}");
            }
            finally
            {
                // The mark is removed even when the request throws, so a failed attempt does not
                // block the number. The exception still reaches Run, which logs it.
                lock (_lock)
                {
                    _numbersBeingPlaced.Remove(number);
                }
            }
        });
    }

    public void PlaceConsultationCall(string phoneNumber, string callParticipantId, PhoneNumberSource phoneNumberSource)
    {
        // Unlike PlaceCallWithPhone, this method has no duplicate check.
        var number = CleanNumber(phoneNumber, phoneNumberSource);
        if (string.IsNullOrEmpty(number))
        {
            return;
        }

        Logger.Info($"Consultation call from {callParticipantId} to {number}");
        Run(() => _uciCallService!.PlaceConsultationCallWithPhoneAsync(callParticipantId, string.Empty, _primaryPhoneId, number));
    }

    public void PressQuickDialKey(string functionKeyId, string data)
    {
        Run(() => _uciFunctionKeyService!.PressKeyAsync(functionKeyId, data));
    }

    /// <summary>
    /// Pressing the key of a user whose phone rings picks the call up.
    /// </summary>
    public void GrabCall(string functionKeyId, string? jabberId, string? phoneNumber)
    {
        Logger.Info($"Grab call at {jabberId} ({phoneNumber}) through key {functionKeyId}");
        // The key is pressed with empty data; jabberId and phoneNumber are only logged.
        Run(() => _uciFunctionKeyService!.PressKeyAsync(functionKeyId, string.Empty));
    }

    public void RequestCallbackOnBusy(string callParticipantId)
    {
        Logger.Info($"Callback on busy for {callParticipantId}");
        Run(async () =>
        {
            // The request is made for the primary phone. A refusal is logged as a warning, and an
            // exception is logged by Run.
            if (!await _uciCallCompletionBusySubscriberService!.RequestCallbackOnBusyAsync(_primaryPhoneId))
            {
                Logger.Warn($"Callback on busy for {callParticipantId} refused");
            }
        });
    }

    public void RemoveCallbackOnBusy(string callParticipantId)
    {
        Run(() => _uciCallCompletionBusySubscriberService!.RemoveCallbackOnBusyAsync(callParticipantId));
    }

    #endregion

    #region Call actions

    /// <summary>
    /// A call that rings at the soft phone is answered there; any other on the primary phone.
    /// </summary>
    public void AnswerCall(string? callParticipantId = null)
    {
        // Without an id, the incoming ringing call with the oldest timestamp is chosen.
        callParticipantId ??= GetLongestRingingCallId();
        if (string.IsNullOrEmpty(callParticipantId))
        {
            Logger.Debug("No call to answer");
            return;
        }

        // The SIP service returns true only when it handled the call. A missing SIP service or
        // false falls through to accepting the call on the primary phone.
        if (_sipService?.AnswerCall(callParticipantId) == true)
        {
            return;
        }

        Run(() => _uciCallService!.AcceptAsync(callParticipantId, _primaryPhoneId));
    }

    public void HangupCall(string? callParticipantId = null)
    {
        // Without an id, the primary participant of the current primary group is hung up.
        callParticipantId ??= _primaryCallGroupChanged.Value?.PrimaryCallParticipant?.CallParticipantId;
        if (string.IsNullOrEmpty(callParticipantId))
        {
            Logger.Debug("No call to hang up");
            return;
        }

        Run(() => _uciCallService!.HangupCallAsync(callParticipantId));
    }

    public void HangupAllCalls()
    {
        List<string> callIds;
        lock (_lock)
        {
            // The ids are copied under the lock, so events that change _calls during the loop do
            // not disturb it.
            callIds = _calls.Keys.ToList();
        }

        // Each HangupCall only queues a request; the groups change when the hangup events arrive.
        callIds.ForEach(callId => HangupCall(callId));
    }

    public void Hold(string callParticipantId)
    {
        Run(() => _uciCallService!.HoldAsync(callParticipantId));
    }

    public void Resume(string callParticipantId)
    {
        Run(() => _uciCallService!.ResumeAsync(callParticipantId, _primaryPhoneId));
    }

    /// <summary>
    /// Only the soft phone's microphone can be muted from here.
    /// </summary>
    public void SetMute(string callParticipantId, bool mute)
    {
        // "!= true" covers both a missing SIP service and a false result.
        if (_sipService?.SetMute(callParticipantId, mute) != true)
        {
            Logger.Warn($"Call {callParticipantId} is no call of the soft phone and cannot be muted");
            return;
        }

        // The group's mute flag is set only after the soft phone has muted; an id without a group
        // is skipped.
        GetCallGroup(callParticipantId)?.SetMuted(callParticipantId, mute);
    }

    public void PlayDtmf(string callParticipantId, string digits)
    {
        Run(() => _uciCallService!.PlayDtmfAsync(callParticipantId, digits));
    }

    public void Forward(string callParticipantId, string destination, PhoneNumberSource phoneNumberSource)
    {
        var number = CleanNumber(destination, phoneNumberSource);
        if (string.IsNullOrEmpty(number))
        {
            return;
        }

        Run(() => _uciCallService!.ForwardAsync(callParticipantId, number));
    }

    public void TransferCall(string callParticipantId, string destination, PhoneNumberSource phoneNumberSource)
    {
        var number = CleanNumber(destination, phoneNumberSource);
        if (string.IsNullOrEmpty(number))
        {
            return;
        }

        Run(() => _uciCallService!.TransferAsync(callParticipantId, number));
    }

    public void TransferConsultationCall(string callParticipantId)
    {
        Run(() => _uciCallService!.TransferConsultationCallAsync(callParticipantId));
    }

    public void TransferToConferenceConsultationCall(string callParticipantId)
    {
        Run(() => _uciCallService!.TransferToConferenceConsultationCallAsync(callParticipantId));
    }

    public void TransferToVoicemail(string callParticipantId, string mailboxId)
    {
        Run(() => _uciCallService!.TransferToVoicemailBoxAsync(callParticipantId, mailboxId));
    }

    /// <summary>
    /// Takes the caller out of the voicemail box onto the primary phone.
    /// </summary>
    public void GrabVoicemailBoxCaller(string callParticipantId)
    {
        // Only calls still in _calls are found, so an ended call has no caller number here.
        var callerNumber = GetCall(callParticipantId)?.getCallerNumber();
        if (string.IsNullOrEmpty(callerNumber))
        {
            Logger.Warn($"No caller of call {callParticipantId}");
            return;
        }

        Run(() => _uciCallService!.GrabVoicemailBoxCallerAsync(_primaryPhoneId, callerNumber));
    }

    #endregion

    #region Conferences

    public void Conference(List<string> callParticipantIds)
    {
        Run(() => _uciCallService!.ConferenceAsync(callParticipantIds, string.Empty));
    }

    public void JoinConference(string callParticipantId)
    {
        // An unknown room is sent as an empty string.
        var roomId = GetConferenceRoomId(callParticipantId);
        Run(() => _uciConferenceService!.JoinToConferenceAsync(callParticipantId, roomId));
    }

    public void LeaveConferenceCall(string callParticipantId)
    {
        Run(() => _uciConferenceService!.LeaveConferenceAsync(callParticipantId));
    }

    public void QuitConferenceCall(string callParticipantId)
    {
        Run(() => _uciConferenceService!.QuitConferenceAsync(callParticipantId));
    }

    public void HangupConferenceCall(string callParticipantId)
    {
        Run(() => _uciConferenceService!.HangupCallAsync(callParticipantId));
    }

    public void MuteToConference(string callParticipantId, bool mute)
    {
        Run(() => _uciConferenceService!.MuteToConferenceAsync(callParticipantId, mute));
    }

    public void ListenToConference(string callParticipantId, bool listen)
    {
        Run(() => _uciConferenceService!.ListenToConferenceAsync(callParticipantId, listen));
    }

    public void RaiseHandToConference(string callParticipantId)
    {
        Run(() => _uciConferenceService!.WantToTalkToConferenceAsync(callParticipantId));
    }

    public void AllHearInRoom(string callParticipantId)
    {
        var roomId = GetConferenceRoomId(callParticipantId);
        Run(() => _uciConferenceService!.AllHearInRoomAsync(roomId));
    }

    public void AllCanSpeakInRoom(string callParticipantId)
    {
        var roomId = GetConferenceRoomId(callParticipantId);
        Run(() => _uciConferenceService!.AllCanSpeakInRoomAsync(roomId));
    }

    public void OnlyOneCanSpeakInRoom(string callParticipantId)
    {
        var roomId = GetConferenceRoomId(callParticipantId);
        Run(() => _uciConferenceService!.OnlyOneCanSpeakInRoomAsync(roomId));
    }

    #endregion

    #region IEventReceiver

    public Task OnEventReceived(EventBase eventBase)
    {
        // Events are matched by type and by a property pattern. An event with a null payload, or a
        // connection event with UciConnected true, falls through with no effect.
        switch (eventBase)
        {
            case UciCallStateEvent { Call: not null } uciCallStateEvent:
                UpdateFromCall(uciCallStateEvent.Call);
                break;
            case UciConferenceCallStateEvent { ConferenceCall: not null } uciConferenceCallStateEvent:
                UpdateFromConferenceCall(uciConferenceCallStateEvent.ConferenceCall);
                break;
            case UciCcbsEvent { CcbsCall: not null } uciCcbsEvent:
                UpdateFromCcbsCall(uciCcbsEvent.CcbsCall);
                break;
            // Only a lost connection clears the calls.
            case UciConnectionStateEvent { UciConnected: false }:
                Clear();
                break;
            case HeadsetActionEvent headsetActionEvent:
                HandleHeadsetAction(headsetActionEvent);
                break;
        }

        // Handling is synchronous, so a completed task is returned.
        return Task.CompletedTask;
    }

    public void CleanUpData(bool userChanged)
    {
        // userChanged makes no difference; both cases clear everything.
        Clear();
    }

    #endregion

    public void Dispose()
    {
        // Unregistering first stops new events before the subscription and the list are disposed.
        _eventService?.Unregister(this);
        _primaryPhoneSubscribe?.Dispose();
        _callGroups.Dispose();
        GC.SuppressFinalize(this);
    }

    #region Call groups

    /// <summary>
    /// A call joins the group of its call before, of the call it consults from or of the calls
    /// that the server groups with it; otherwise it starts a group. A hung up call leaves its
    /// group, and a group without calls is removed.
    /// </summary>
    private void UpdateFromCall(Call call)
    {
        var callId = call.getId();
        if (string.IsNullOrEmpty(callId))
        {
            return;
        }

        // Whether the call has ended decides if it is stored or removed below.
        var isHangup = call.getState() == CallState.HANGUP;
        // An unknown soft phone id is passed to the groups as empty.
        var ownSoftPhoneId = _uciPhoneService?.OwnSoftPhoneId ?? string.Empty;
        lock (_lock)
        {
            // A new group or a related group is looked up only for an unknown id that has not
            // ended. An unknown id in HANGUP goes to the else branch with a null group, so only
            // the removals, which then do nothing, and the publish run.
            if (!_callGroupsById.TryGetValue(callId, out var callGroup) && !isHangup)
            {
                callGroup = FindRelatedCallGroup(call);
                if (callGroup == null)
                {
                    callGroup = new CallGroup(call, ownSoftPhoneId);
                    // Adding to the source list notifies the Connect subscribers.
                    _callGroups.Add(callGroup);
                }
                else
                {
                    callGroup.UpdateFromUciCall(call, ownSoftPhoneId);
                }

                // Mapping the id sends later states of this call straight to the else branch.
                _callGroupsById[callId] = callGroup;
            }
            else
            {
                // A known call is updated even on hangup, so its group sees the final state before
                // the call is taken out.
                callGroup?.UpdateFromUciCall(call, ownSoftPhoneId);
            }

            if (isHangup)
            {
                _calls.Remove(callId);
                RemoveFromCallGroup(callId);
            }
            else
            {
                // The last state feeds the duplicate check, the ringing search, the related-group
                // search and the room lookup.
                _calls[callId] = call;
            }

            // Publishing inside the lock keeps the published view in step with the maps.
            PublishCallGroups();
        }
    }

    /// <summary>
    /// A leg of a conference goes into the group of the user's call in that room.
    /// </summary>
    private void UpdateFromConferenceCall(ConferenceCall conferenceCall)
    {
        var conferenceCallId = conferenceCall.getId();
        var roomId = conferenceCall.getRoomId();
        if (string.IsNullOrEmpty(conferenceCallId))
        {
            return;
        }

        lock (_lock)
        {
            if (!_callGroupsById.TryGetValue(conferenceCallId, out var callGroup))
            {
                // The leg goes to the group of the user's call in the same room. An empty room
                // matches no call, so a leg that comes before that call, or that has no room, is
                // dropped with a log entry.
                var callId = _calls.Values.FirstOrDefault(call => !string.IsNullOrEmpty(roomId) && call.getConferenceRoomId() == roomId)?.getId();
                if (callId == null || !_callGroupsById.TryGetValue(callId, out callGroup))
                {
                    Logger.Debug($"No call in conference room {roomId} for {conferenceCallId}");
                    return;
                }

                // Later states of this leg then find the group directly.
                _callGroupsById[conferenceCallId] = callGroup;
            }

            callGroup.UpdateFromConferenceCall(conferenceCall);
            // The leg of the user's own call ends with that call.
            if (conferenceCall.getState() == CallState.HANGUP)
            {
                // On hangup the leg's room is always forgotten. The group entry stays only when
                // the id is also one of the user's calls, which UpdateFromCall removes.
                _conferenceRoomIds.Remove(conferenceCallId);
                if (!_calls.ContainsKey(conferenceCallId))
                {
                    RemoveFromCallGroup(conferenceCallId);
                }
            }
            else if (!string.IsNullOrEmpty(roomId))
            {
                // Kept so GetConferenceRoomId can resolve rooms for leg ids.
                _conferenceRoomIds[conferenceCallId] = roomId;
            }

            PublishCallGroups();
        }
    }

    /// <summary>
    /// An offered or requested callback is shown as a group of its own, as a call in the CCBS
    /// state, until it ends.
    /// </summary>
    private void UpdateFromCcbsCall(CcbsCall ccbsCall)
    {
        var ccbsId = ccbsCall.getId();
        if (string.IsNullOrEmpty(ccbsId))
        {
            return;
        }

        // A missing state counts as inactive.
        var isInactive = ccbsCall.getCcbsCallState() == null || ccbsCall.getCcbsCallState() == CcbsCallState.INACTIVE;
        // The callback is built as a Call in the CCBS state so CallGroup can take it like a call.
        // It never enters _calls, so the ringing, duplicate and room lookups skip it.
        var call = new Call();
        call.setId(ccbsId);
        call.setState(CallState.CCBS);
        call.setTimestamp(ccbsCall.getTimestamp());
        call.setCalledNumber(ccbsCall.getCalledNumber());
        call.setCalledName(ccbsCall.getCalledName());
        call.setCallerNumber(ccbsCall.getCallerNumber());
        call.setCallerName(ccbsCall.getCallerName());
        call.setCaller(ccbsCall.isCaller());
        var ownSoftPhoneId = _uciPhoneService?.OwnSoftPhoneId ?? string.Empty;

        lock (_lock)
        {
            // A known callback is updated even when inactive, so its group sees the last state
            // before removal.
            if (_callGroupsById.TryGetValue(ccbsId, out var callGroup))
            {
                callGroup.UpdateFromUciCall(call, ownSoftPhoneId);
            }
            else if (!isInactive)
            {
                // Only an active callback starts a group. An unknown inactive one gets none, and
                // the removal below then does nothing.
                callGroup = new CallGroup(call, ownSoftPhoneId);
                _callGroupsById[ccbsId] = callGroup;
                _callGroups.Add(callGroup);
            }

            if (isInactive)
            {
                RemoveFromCallGroup(ccbsId);
            }

            PublishCallGroups();
        }
    }

    private CallGroup? FindRelatedCallGroup(Call call)
    {
        // Called under the lock. The consulted call's group wins over a group found by the
        // server's group id.
        var referenceOfConsultation = call.getReferenceOfConsultation();
        if (!string.IsNullOrEmpty(referenceOfConsultation) && _callGroupsById.TryGetValue(referenceOfConsultation, out var callGroup))
        {
            return callGroup;
        }

        var groupId = call.getGroupId();
        if (string.IsNullOrEmpty(groupId))
        {
            return null;
        }

        // Takes the first stored call with the same non-empty group id. That group is used only
        // while this call is still mapped.
        var relatedCallId = _calls.Values.FirstOrDefault(x => x.getGroupId() == groupId)?.getId();
        return relatedCallId != null && _callGroupsById.TryGetValue(relatedCallId, out callGroup) ? callGroup : null;
    }

    private void RemoveFromCallGroup(string id)
    {
        // An id that is not mapped leaves everything unchanged.
        if (!_callGroupsById.Remove(id, out var callGroup))
        {
            return;
        }

        // The group leaves the list only when no other id still maps to it. For example, with call
        // A and consultation B in one group, removing B keeps the group, and removing A afterwards
        // removes it.
        if (_callGroupsById.Values.All(x => !ReferenceEquals(x, callGroup)))
        {
            _callGroups.Remove(callGroup);
        }
    }

    /// <summary>
    /// The primary group is the one of the call that rings longest; without a ringing call the
    /// newest group.
    /// </summary>
    private void PublishCallGroups()
    {
        var ringingCallId = GetLongestRingingCallId();
        // For example, incoming calls ringing since 1000 and since 2000 make the first call's
        // group primary, if that call is mapped.
        var primaryCallGroup = ringingCallId != null && _callGroupsById.TryGetValue(ringingCallId, out var ringingCallGroup)
            ? ringingCallGroup
            : _callGroups.Items.LastOrDefault();

        // Compared by reference, so state changes inside the same group do not emit again.
        if (!ReferenceEquals(primaryCallGroup, _primaryCallGroupChanged.Value))
        {
            _primaryCallGroupChanged.OnNext(primaryCallGroup);
        }

        // Emits only when the number of groups changes.
        if (_callGroups.Count != _ongoingCallsCountChanged.Value)
        {
            _ongoingCallsCountChanged.OnNext(_callGroups.Count);
        }
    }

    private void Clear()
    {
        lock (_lock)
        {
            _calls.Clear();
            _conferenceRoomIds.Clear();
            _callGroupsById.Clear();
            _numbersBeingPlaced.Clear();
            _callGroups.Clear();
            // After clearing, this publishes a null primary group and a count of 0.
            PublishCallGroups();
        }
    }

    #endregion

    private void HandleHeadsetAction(HeadsetActionEvent headsetActionEvent)
    {
        switch (headsetActionEvent.HeadsetAction)
        {
            // Digits from the headset go through the same cleaning and duplicate check as a manual
            // number.
            case HeadsetAction.DialNumber when !string.IsNullOrEmpty(headsetActionEvent.Digits):
                PlaceCallWithPhone(headsetActionEvent.Digits!, string.Empty, PhoneNumberSource.Manual, string.Empty);
                break;
            // Redial does nothing until a number has been accepted once.
            case HeadsetAction.Redial when !string.IsNullOrEmpty(_lastDialedNumber):
                PlaceCallWithPhone(_lastDialedNumber!, string.Empty, PhoneNumberSource.RecentCalls, string.Empty);
                break;
        }
    }

    private string CleanNumber(string? phoneNumber, PhoneNumberSource phoneNumberSource)
    {
        if (string.IsNullOrEmpty(phoneNumber))
        {
            return string.Empty;
        }

        // When the converter is missing or returns null, the number is dialled as given.
        return _phoneNumberConverterService?.CleanAndFixDialString(phoneNumber, phoneNumberSource) ?? phoneNumber;
    }

    /// <summary>
    /// An own call to the number that has not ended.
    /// </summary>
    private static bool IsCallTo(Call call, string number)
    {
        // isCaller gives a nullable boxed boolean, and null counts as not the caller. The callers
        // pass only stored calls, and ended calls are removed from the store.
        return call.isCaller()?.booleanValue() == true && call.getCalledNumber() == number;
    }

    private string? GetLongestRingingCallId()
    {
        lock (_lock)
        {
            // Only incoming ringing calls count, and the earliest timestamp has rung longest. A
            // call without a timestamp sorts last through long.MaxValue.
            return _calls.Values
                         .Where(call => call.getState() == CallState.RINGING && call.isCaller()?.booleanValue() != true)
                         .OrderBy(call => call.getTimestamp()?.getTime() ?? long.MaxValue)
                         .FirstOrDefault()
                         ?.getId();
        }
    }

    private Call? GetCall(string callId)
    {
        lock (_lock)
        {
            return _calls.TryGetValue(callId, out var call) ? call : null;
        }
    }

    private CallGroup? GetCallGroup(string id)
    {
        lock (_lock)
        {
            return _callGroupsById.TryGetValue(id, out var callGroup) ? callGroup : null;
        }
    }

    /// <summary>
    /// The room of the user's conference call or of a conference leg; empty when unknown.
    /// </summary>
    private string GetConferenceRoomId(string callParticipantId)
    {
        lock (_lock)
        {
            // The user's own call's room comes first, then a leg's room, else an empty string.
            if (_calls.TryGetValue(callParticipantId, out var call) && !string.IsNullOrEmpty(call.getConferenceRoomId()))
            {
                return call.getConferenceRoomId();
            }

            return _conferenceRoomIds.TryGetValue(callParticipantId, out var roomId) ? roomId : string.Empty;
        }
    }

    /// <summary>
    /// Runs a request in the background; a failure is logged.
    /// </summary>
    private static void Run(Func<Task> request)
    {
        // The task is not awaited, so callers never learn the outcome; an exception is only
        // logged.
        Task.Run(async () =>
        {
            try
            {
                await request();
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        });
    }
}
