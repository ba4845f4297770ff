using System.Reactive.Linq;
using System.Reactive.Subjects;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using DynamicData;

namespace CYTEREN.Domain.Models.Calls;

/// <summary>
/// The calls that belong together, as the call manager shows them in one place: a call of the
/// user, the consultation calls placed from it and, while the user's call is in a conference
/// room, the legs of the other parties in that room. The group is updated in place from the
/// server's call and conference call states; a call that is hung up leaves it.
/// The primary participant is the newest call that is not held; the group's state, connection
/// time and conference admin flag are those of the primary participant. Each Changed stream
/// announces a new value without replaying the current one.
/// </summary>
public class CallGroup
{
    private readonly object _lock = new();

    /// <summary>
    /// The user's calls in the order in which they came.
    /// </summary>
    private readonly List<CallParticipant> _calls = new();

    /// <summary>
    /// The other parties' legs in the conference room of the user's call.
    /// </summary>
    private readonly List<CallParticipant> _conferenceLegs = new();

    /// <summary>
    /// The group began with a conference leg, not with a call of the user.
    /// </summary>
    private readonly bool _isConferenceLegGroup;

    private readonly SourceList<CallParticipant> _participants = new();
    private readonly SourceList<CallParticipant> _conferenceParticipants = new();

    private readonly Subject<CallParticipant?> _primaryCallParticipantChanged = new();
    private readonly Subject<UciCallState> _uciCallStateChanged = new();
    private readonly Subject<DateTime> _connectedTimestampChanged = new();
    private readonly Subject<bool> _isConferenceAdminChanged = new();

    private CallParticipant? _primaryCallParticipant;
    private UciCallState _uciCallState;
    private DateTime _connectedTimestamp;
    private bool _isConferenceAdmin;

    /// <summary>
    /// The id of the call that began the group.
    /// </summary>
    public string CallGroupId { get; }

    public CallParticipant? PrimaryCallParticipant => _primaryCallParticipant;

    public UciCallState UciCallState => _uciCallState;

    public DateTime ConnectedTimestamp => _connectedTimestamp;

    public bool IsConferenceAdmin => _isConferenceAdmin;

    /// <summary>
    /// The user placed the call that began the group.
    /// </summary>
    public bool IsOutbound
    {
        get
        {
            lock (_lock)
            {
                return (_calls.FirstOrDefault() ?? _primaryCallParticipant)?.IsCaller == true;
            }
        }
    }

    /// <summary>
    /// A consultation call belongs to the group.
    /// </summary>
    public bool IsConsultationCall
    {
        get
        {
            lock (_lock)
            {
                return _calls.Any(call => call.IsConsultationCall);
            }
        }
    }

    /// <summary>
    /// The ids of the participants that the group shows.
    /// </summary>
    public List<string> CallParticipantIds => _participants.Items.Select(participant => participant.CallParticipantId).ToList();

    public IObservable<CallParticipant?> PrimaryCallParticipantChanged => _primaryCallParticipantChanged.AsObservable();
    public IObservable<UciCallState> UciCallStateChanged => _uciCallStateChanged.AsObservable();
    public IObservable<DateTime> ConnectedTimestampChanged => _connectedTimestampChanged.AsObservable();
    public IObservable<bool> IsConferenceAdminChanged => _isConferenceAdminChanged.AsObservable();

    public CallGroup(Call call, string ownSoftPhoneId)
    {
        CallGroupId = string.IsNullOrEmpty(call.getId()) ? Guid.NewGuid().ToString() : call.getId();
        _calls.Add(new CallParticipant(call, ownSoftPhoneId));
        Refresh();
    }

    /// <summary>
    /// A group of a conference leg alone.
    /// </summary>
    public CallGroup(ConferenceCall conferenceCall, string ownSoftPhoneId)
    {
        CallGroupId = string.IsNullOrEmpty(conferenceCall.getId()) ? Guid.NewGuid().ToString() : conferenceCall.getId();
        _isConferenceLegGroup = true;
        _conferenceLegs.Add(new CallParticipant(conferenceCall, ownSoftPhoneId));
        Refresh();
    }

    /// <summary>
    /// The user's calls, followed by the conference legs while they are shown.
    /// </summary>
    public IObservable<IChangeSet<CallParticipant>> ConnectParticipants()
    {
        return _participants.Connect();
    }

    /// <summary>
    /// The conference legs while the user's call is in the conference (also when it has left it
    /// for a while and may join again).
    /// </summary>
    public IObservable<IChangeSet<CallParticipant>> ConnectConferenceParticipants()
    {
        return _conferenceParticipants.Connect();
    }

    /// <summary>
    /// A new call joins the group; a hung up call leaves it.
    /// </summary>
    public void UpdateFromUciCall(Call call, string ownSoftPhoneId)
    {
        var callId = call.getId() ?? string.Empty;
        var isHangup = call.getState() == CallState.HANGUP;
        lock (_lock)
        {
            var participant = _calls.FirstOrDefault(x => x.CallParticipantId == callId);
            if (participant == null)
            {
                if (isHangup)
                {
                    return;
                }

                _calls.Add(new CallParticipant(call, ownSoftPhoneId));
            }
            else
            {
                participant.UpdateFromUciCall(call, ownSoftPhoneId);
                if (isHangup)
                {
                    _calls.Remove(participant);
                }
            }

            Refresh();
        }
    }

    /// <summary>
    /// The leg of the user's own call updates how that call takes part in the room; any other leg
    /// joins the group as a conference participant and leaves it when it is hung up.
    /// </summary>
    public void UpdateFromConferenceCall(ConferenceCall conferenceCall)
    {
        var id = conferenceCall.getId() ?? string.Empty;
        var isHangup = conferenceCall.getState() == CallState.HANGUP;
        lock (_lock)
        {
            var ownCall = _calls.FirstOrDefault(x => x.CallParticipantId == id);
            if (ownCall != null)
            {
                ownCall.UpdateFromConferenceCall(conferenceCall);
                Refresh();
                return;
            }

            var leg = _conferenceLegs.FirstOrDefault(x => x.CallParticipantId == id);
            if (leg == null)
            {
                if (isHangup)
                {
                    return;
                }

                _conferenceLegs.Add(new CallParticipant(conferenceCall, string.Empty));
            }
            else
            {
                leg.UpdateFromConferenceCall(conferenceCall);
                if (isHangup)
                {
                    _conferenceLegs.Remove(leg);
                }
            }

            Refresh();
        }
    }

    /// <summary>
    /// Notes that the soft phone's microphone is muted or unmuted for the call.
    /// </summary>
    public void SetMuted(string callParticipantId, bool mute)
    {
        lock (_lock)
        {
            var participant = _calls.FirstOrDefault(x => x.CallParticipantId == callParticipantId);
            if (participant != null)
            {
                participant.IsMuted = mute;
            }
        }
    }

    /// <summary>
    /// Shows the participants and takes the group's values from the primary participant. With no
    /// call of the user left the last primary participant stays, so that the group's end state can
    /// be read, and the legs of the room that the user has left are no longer shown.
    /// </summary>
    private void Refresh()
    {
        var isConferenceShown = _calls.Count == 0
            ? _isConferenceLegGroup
            : _calls.Any(call => call.UciCallState is UciCallState.Conference or UciCallState.ConferenceInactive);
        var conferenceParticipants = isConferenceShown ? _conferenceLegs.ToList() : new List<CallParticipant>();
        Show(_participants, _calls.Concat(conferenceParticipants).ToList());
        Show(_conferenceParticipants, conferenceParticipants);

        var primaryCallParticipant = _calls.LastOrDefault(call => call.UciCallState != UciCallState.Parked)
                                     ?? _calls.LastOrDefault()
                                     ?? (_isConferenceLegGroup ? _conferenceLegs.FirstOrDefault() : null)
                                     ?? _primaryCallParticipant;
        if (!ReferenceEquals(primaryCallParticipant, _primaryCallParticipant))
        {
            _primaryCallParticipant = primaryCallParticipant;
            _primaryCallParticipantChanged.OnNext(primaryCallParticipant);
        }

        if (primaryCallParticipant == null)
        {
            return;
        }

        Set(ref _connectedTimestamp, primaryCallParticipant.ConnectedTimestamp, _connectedTimestampChanged);
        Set(ref _isConferenceAdmin, primaryCallParticipant.IsConferenceAdmin, _isConferenceAdminChanged);
        Set(ref _uciCallState, primaryCallParticipant.UciCallState, _uciCallStateChanged);
    }

    private static void Show(SourceList<CallParticipant> list, List<CallParticipant> participants)
    {
        if (list.Items.SequenceEqual(participants))
        {
            return;
        }

        list.Edit(items =>
        {
            foreach (var participant in items.Except(participants).ToList())
            {
                items.Remove(participant);
            }

            items.AddRange(participants.Except(items).ToList());
        });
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
