// Plain stand-in for the phone server: connects the calls between its users, in memory, without media or SIP.
using System.Collections.Generic;
using System.Linq;
using de.cyteren.integration.uci.java.v30.exceptions;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using Boolean = java.lang.Boolean;
using Date = java.util.Date;

namespace PhoneServer.Calls;

/// <summary>
/// The calls of all users. Each user holds a leg of a call; a two-party call links two legs, a
/// conference room holds the legs of its members. Every change goes to the leg's user as a call
/// state (and to the room's members as conference call states); a leg that ends fills its user's
/// call list. A user with a leg that is neither a callback offer nor in a voicemail box is busy: a
/// call to a busy user stays at the caller in the CCBS state, where callback on busy can be set.
/// </summary>
public sealed class CallSwitch
{
    private readonly IUciHost _host;
    private readonly object _lock = new();
    private readonly Dictionary<string, Leg> _legs = new();
    private int _nextId;

    public CallSwitch(IUciHost host)
    {
        _host = host;
    }

    /// <summary>The call, conference call and callback requests of one session of the user.</summary>
    public IEnumerable<object> RequestsFor(string loginId)
    {
        var user = _host.Users.First(u => u.LoginId == loginId);
        return new object[] { new CallRequests(this, user), new ConferenceCallRequests(this, user), new CcbsCallRequests(this, user) };
    }

    internal sealed class Leg
    {
        public string Id = "";
        public UserAccount User = null!;
        public UserAccount Other = null!;
        public Leg? Peer;
        public CallState State = CallState.OUTGOING;
        public bool IsCaller;
        public Date Start = new();
        public Date? Connected;
        public bool Consultation;
        public string? Reference;
        public ForwardType? ForwardType;
        public UserAccount? Forwarder;
        public Room? Room;
        public bool Admin, Muted, Listening = true, WantsToSpeak, Callback;
        public Date? Entered;
        public UserAccount? Mailbox;
        public string? MailboxId;
    }

    internal sealed class Room
    {
        public string Id = "";
        public readonly List<Leg> Members = new();
    }

    /// <summary>Runs a request under the switch's lock; afterwards a callback whose two users are free starts.</summary>
    internal T Do<T>(System.Func<T> request)
    {
        lock (_lock)
        {
            var result = request();
            StartCallbacks();
            return result;
        }
    }

    internal void Do(System.Action request) => Do(() => { request(); return 0; });

    internal UserAccount Find(string number) =>
        _host.Users.FirstOrDefault(u => u.Number == number || u.LoginId == number) ?? throw new UciException($"Unknown number {number}");

    internal string Place(UserAccount user, string number, string? reference)
    {
        var target = Find(number);
        var leg = NewLeg(user, target, true);
        leg.Consultation = reference != null;
        leg.Reference = reference;
        Send(leg);
        if (IsBusy(target))
        {
            leg.State = CallState.CCBS;
            Send(leg);
        }
        else
        {
            Ring(leg, target);
        }

        return leg.Id;
    }

    /// <summary>A consultation call from a call that is held meanwhile.</summary>
    internal string Consult(UserAccount user, string id, string number)
    {
        var held = Own(user, id);
        held.State = held.Room != null ? CallState.CONFERENCE_CONSULT : CallState.PARKED;
        Send(held, held.Peer);
        return Place(user, number, held.Id);
    }

    /// <summary>A ringing call is answered; a callback that rings at its caller dials the callee.</summary>
    internal void Accept(UserAccount user, string id)
    {
        var leg = Own(user, id);
        if (leg.State != CallState.RINGING)
        {
            throw new UciException($"Call {id} does not ring");
        }

        if (leg.Peer == null)
        {
            Ring(leg, leg.Other);
            return;
        }

        foreach (var l in new[] { leg, leg.Peer })
        {
            l.State = Running(l);
            l.Connected = new Date();
        }

        Send(leg, leg.Peer);
    }

    internal void Hold(UserAccount user, string id, bool hold)
    {
        var leg = Own(user, id);
        leg.State = hold ? CallState.PARKED : Running(leg);
        Send(leg, leg.Peer);
    }

    /// <summary>Hanging up or rejecting ends both sides of a call; in a conference only the own part.</summary>
    internal void Hangup(Leg leg)
    {
        if (leg.Room != null)
        {
            Leave(leg);
            return;
        }

        var peer = leg.Peer;
        End(leg);
        if (peer != null)
        {
            End(peer);
        }
    }

    internal void Hangup(UserAccount user, string id) => Hangup(Own(user, id));

    /// <summary>Forward (a ringing call) or blind transfer: the other party's call goes on to the number.</summary>
    internal void Redirect(UserAccount user, string id, string number, ForwardType forwardType)
    {
        var leg = Own(user, id);
        var target = Find(number);
        var other = leg.Peer ?? throw new UciException($"Call {id} has no other party");
        if (IsBusy(target))
        {
            throw new UciException($"{number} is busy");
        }

        End(leg);
        other.ForwardType = forwardType;
        other.Forwarder = user;
        Ring(other, target);
    }

    /// <summary>Attended transfer: the held party and the consulted party are connected, the user's two calls end.</summary>
    internal void TransferConsultation(UserAccount user, string id)
    {
        var (held, consultation) = ConsultationPair(user, id);
        var a = held.Peer ?? throw new UciException($"Call {held.Id} has no other party");
        var b = consultation.Peer ?? throw new UciException($"Call {id} has no other party");
        End(held);
        End(consultation);
        a.Peer = b;
        b.Peer = a;
        a.Other = b.User;
        b.Other = a.User;
        foreach (var l in new[] { a, b })
        {
            l.ForwardType = ForwardType.TRANSFER;
            l.Forwarder = user;
            l.Consultation = false;
        }

        a.State = b.State == CallState.RINGING ? CallState.RINGBACK : Running(a);
        Send(a, b);
    }

    /// <summary>The consulted party joins the conference of the held call, or the three start one.</summary>
    internal void TransferConsultationToConference(UserAccount user, string id)
    {
        var (held, consultation) = ConsultationPair(user, id);
        Conference(user, new List<string> { held.Id, consultation.Id });
    }

    /// <summary>
    /// An ad-hoc conference of the user's calls: the first stays the user's call in the room, the
    /// others end, and their other parties join the room too.
    /// </summary>
    internal void Conference(UserAccount user, List<string> ids)
    {
        var legs = ids.Select(id => Own(user, id)).ToList();
        if (legs.Count == 0)
        {
            throw new UciException("No calls");
        }

        var own = legs[0];
        var room = own.Room ?? new Room { Id = $"room-{++_nextId}" };
        own.Admin |= own.Room == null;
        var parties = legs.Select(l => l.Peer).Where(p => p != null).ToList();
        foreach (var l in legs.Skip(1))
        {
            End(l);
        }

        foreach (var l in parties.Prepend(own))
        {
            l!.Peer = null;
            l.Room = room;
            l.State = CallState.CONFERENCE_ACTIVE;
            l.Entered ??= new Date();
            if (!room.Members.Contains(l))
            {
                room.Members.Add(l);
            }
        }

        SendRoom(room);
    }

    /// <summary>Leaving for a while (and joining again) keeps the call in the room.</summary>
    internal void SetActiveInRoom(UserAccount user, string id, bool active)
    {
        var leg = Own(user, id);
        var room = leg.Room ?? throw new UciException($"Call {id} is in no conference");
        leg.State = active ? CallState.CONFERENCE_ACTIVE : CallState.CONFERENCE_INACTIVE;
        SendRoom(room);
    }

    /// <summary>The admin ends the conference for all; anyone else leaves it.</summary>
    internal void Quit(UserAccount user, string id)
    {
        var leg = Own(user, id);
        var room = leg.Room ?? throw new UciException($"Call {id} is in no conference");
        if (!leg.Admin)
        {
            Leave(leg);
            return;
        }

        while (room.Members.Count > 0)
        {
            Leave(room.Members[0]);
        }
    }

    /// <summary>A leg of a room in which the user has a call.</summary>
    internal Leg RoomLeg(UserAccount user, string id)
    {
        if (_legs.TryGetValue(id, out var leg) && leg.Room != null && leg.Room.Members.Any(m => m.User == user))
        {
            return leg;
        }

        throw new UciException($"No conference call {id}");
    }

    internal void ChangeRoomLeg(UserAccount user, string id, System.Action<Leg> change)
    {
        var leg = RoomLeg(user, id);
        change(leg);
        SendRoom(leg.Room!);
    }

    internal void ChangeRoom(UserAccount user, string roomName, System.Action<Leg> change)
    {
        var room = _legs.Values.Select(l => l.Room).FirstOrDefault(r => r?.Id == roomName && r.Members.Any(m => m.User == user))
                   ?? throw new UciException($"No conference room {roomName}");
        room.Members.ForEach(change);
        SendRoom(room);
    }

    /// <summary>The caller of the call talks to the voicemail box; the callee's call stays in the box until the caller hangs up.</summary>
    internal void ToVoicemail(UserAccount user, string id, string mailboxId)
    {
        var leg = Own(user, id);
        var caller = leg.Peer ?? throw new UciException($"Call {id} has no other party");
        caller.Mailbox = _host.Users.FirstOrDefault(u => u.LoginId == mailboxId || u.Number == mailboxId) ?? user;
        caller.MailboxId = mailboxId;
        caller.State = CallState.CONNECTED;
        caller.Connected = new Date();
        leg.State = CallState.VOICEMAIL_LINKED;
        Send(leg, caller);
    }

    /// <summary>The callee takes the caller out of the voicemail box.</summary>
    internal void GrabVoicemailBoxCaller(UserAccount user, string callerNumber)
    {
        var leg = _legs.Values.FirstOrDefault(l => l.User == user && l.State == CallState.VOICEMAIL_LINKED && l.Other.Number == callerNumber)
                  ?? throw new UciException($"No caller {callerNumber} in the voicemail box");
        leg.Peer!.Mailbox = null;
        leg.State = CallState.CONNECTED;
        leg.Connected = new Date();
        Send(leg, leg.Peer);
    }

    internal void PlayDtmf(UserAccount user, string id, string digits)
    {
        if (Own(user, id).State == CallState.RINGING || string.IsNullOrEmpty(digits))
        {
            throw new UciException($"No DTMF on call {id}");
        }
    }

    /// <summary>Sets callback on busy for the user's call that met a busy user.</summary>
    internal bool SetCallback(UserAccount user)
    {
        var leg = _legs.Values.LastOrDefault(l => l.User == user && l.State == CallState.CCBS && !l.Callback);
        if (leg == null)
        {
            return false;
        }

        leg.Callback = true;
        _host.Events<UciCcbsCallEvents>(user.LoginId).receiveCcbsCallState(ToCcbsCall(leg, CcbsCallState.ACTIVE));
        return true;
    }

    internal void RemoveCallback(UserAccount user, string id)
    {
        var leg = Own(user, id);
        if (leg.State != CallState.CCBS)
        {
            throw new UciException($"Call {id} has no callback");
        }

        End(leg);
    }

    internal List<CcbsCall> Callbacks(UserAccount user) =>
        _legs.Values.Where(l => l.User == user && l.Callback).Select(l => ToCcbsCall(l, CcbsCallState.ACTIVE)).ToList();

    /// <summary>A callback whose two users are free ends, and a new call rings at its caller; answered, it rings at the callee.</summary>
    private void StartCallbacks()
    {
        foreach (var leg in _legs.Values.Where(l => l.Callback).ToList())
        {
            if (_legs.ContainsKey(leg.Id) && !IsBusy(leg.Other) && !IsBusy(leg.User))
            {
                End(leg);
                var retry = NewLeg(leg.User, leg.Other, true);
                retry.State = CallState.RINGING;
                Send(retry);
            }
        }
    }

    private Leg Own(UserAccount user, string id) =>
        _legs.TryGetValue(id ?? "", out var leg) && leg.User == user ? leg : throw new UciException($"No call {id}");

    private (Leg Held, Leg Consultation) ConsultationPair(UserAccount user, string id)
    {
        var leg = Own(user, id);
        var consultation = leg.Reference != null ? leg : _legs.Values.FirstOrDefault(l => l.Reference == id)
                           ?? throw new UciException($"Call {id} has no consultation call");
        return (Own(user, consultation.Reference!), consultation);
    }

    private bool IsBusy(UserAccount user) =>
        _legs.Values.Any(l => l.User == user && l.State != CallState.CCBS && l.State != CallState.VOICEMAIL_LINKED);

    private static CallState Running(Leg leg) =>
        leg.Consultation ? CallState.CONSULT : CallState.CONNECTED;

    private Leg NewLeg(UserAccount user, UserAccount other, bool isCaller)
    {
        var leg = new Leg { Id = $"call-{++_nextId}", User = user, Other = other, IsCaller = isCaller };
        _legs[leg.Id] = leg;
        return leg;
    }

    /// <summary>The target's phone rings with a new call linked to the leg, whose user hears it ring.</summary>
    private void Ring(Leg from, UserAccount target)
    {
        var to = NewLeg(target, from.User, false);
        to.State = CallState.RINGING;
        to.ForwardType = from.ForwardType;
        to.Forwarder = from.Forwarder;
        to.Peer = from;
        from.Peer = to;
        from.Other = target;
        from.State = CallState.RINGBACK;
        Send(to, from);
    }

    /// <summary>
    /// The conference call leaves its room; with fewer than two left the room ends. Each member
    /// learns of the legs that left before a call of its own ends.
    /// </summary>
    private void Leave(Leg leg)
    {
        var room = leg.Room!;
        var all = room.Members.ToList();
        room.Members.Remove(leg);
        var gone = room.Members.Count < 2 ? all : new List<Leg> { leg };
        foreach (var g in gone)
        {
            foreach (var o in all.Where(o => o != g))
            {
                _host.Events<UciConferenceCallEvents>(o.User.LoginId).receiveConferenceCallState(ToConferenceCall(g, true));
                if (!gone.Contains(o))
                {
                    _host.Events<UciConferenceCallEvents>(g.User.LoginId).receiveConferenceCallState(ToConferenceCall(o, true));
                }
            }
        }

        foreach (var g in gone)
        {
            room.Members.Remove(g);
            g.Room = null;
            End(g);
        }
    }

    /// <summary>The leg ends: its user gets the hang-up, its call list an entry, a callback of it ends, and a call in a voicemail box leaves a message.</summary>
    private void End(Leg leg)
    {
        _legs.Remove(leg.Id);
        if (leg.Peer != null)
        {
            leg.Peer.Peer = null;
            leg.Peer = null;
        }

        leg.State = CallState.HANGUP;
        Send(leg);
        var seconds = leg.Connected == null ? 0 : (int)((new Date().getTime() - leg.Connected.getTime()) / 1000);
        var entry = new CallListEntry();
        entry.setId(leg.Id);
        entry.setCallerNumber(leg.IsCaller ? leg.User.Number : leg.Other.Number);
        entry.setCalledNumber(leg.IsCaller ? leg.Other.Number : leg.User.Number);
        entry.setCallDescription(leg.Other.Name);
        entry.setStartTime(leg.Start);
        entry.setDuration(seconds);
        entry.setDirection(leg.IsCaller ? CallListEntryDirection.OUTBOUND : CallListEntryDirection.INBOUND);
        entry.setResult(leg.Connected != null ? CallListEntryResult.ANSWERED : CallListEntryResult.MISSED);
        _host.AddCallListEntry(leg.User.LoginId, entry);
        if (leg.Callback)
        {
            _host.Events<UciCcbsCallEvents>(leg.User.LoginId).receiveCcbsCallState(ToCcbsCall(leg, CcbsCallState.INACTIVE));
        }

        if (leg.Mailbox is { } owner)
        {
            var message = new VoicemailListEntry();
            message.setId($"voicemail-{++_nextId}");
            message.setCdrId(leg.Id);
            message.setMailboxId(leg.MailboxId);
            message.setMailboxName(owner.Name);
            message.setFolder(VoicemailListEntryFolder.INBOX);
            message.setCallerNumber(leg.User.Number);
            message.setCalledNumber(owner.Number);
            message.setCallDescription(leg.User.Name);
            message.setStartTime(leg.Connected);
            message.setDuration(seconds);
            _host.AddVoicemailListEntry(owner.LoginId, message);
        }
    }

    private void Send(params Leg?[] legs)
    {
        foreach (var leg in legs.Where(l => l != null))
        {
            _host.Events<UciCallEvents>(leg!.User.LoginId).receiveCallState(ToCall(leg));
        }
    }

    /// <summary>Each member gets its own call, then the conference calls of all members.</summary>
    private void SendRoom(Room room)
    {
        Send(room.Members.ToArray());
        foreach (var member in room.Members)
        {
            foreach (var leg in room.Members)
            {
                _host.Events<UciConferenceCallEvents>(member.User.LoginId).receiveConferenceCallState(ToConferenceCall(leg, false));
            }
        }
    }

    private static Call ToCall(Leg leg)
    {
        var (caller, called) = leg.IsCaller ? (leg.User, leg.Other) : (leg.Other, leg.User);
        var call = new Call();
        call.setId(leg.Id);
        call.setState(leg.State);
        call.setTimestamp(leg.Start);
        call.setConnectedTimestamp(leg.Connected);
        call.setCaller(Boolean.valueOf(leg.IsCaller));
        call.setCallerNumber(caller.Number);
        call.setCallerName(caller.Name);
        call.setCalledNumber(called.Number);
        call.setCalledName(called.Name);
        call.setConsultationCall(leg.Consultation);
        call.setReferenceOfConsultation(leg.Reference);
        call.setForwardType(leg.ForwardType);
        call.setForwarderCallerIdNumber(leg.Forwarder?.Number);
        call.setForwarderCallerIdName(leg.Forwarder?.Name);
        call.setConferenceRoomId(leg.Room?.Id);
        call.setConferenceAdmin(leg.Admin && leg.Room != null);
        call.setInternalCall(true);
        return call;
    }

    private static ConferenceCall ToConferenceCall(Leg leg, bool hangup)
    {
        var conferenceCall = new ConferenceCall();
        conferenceCall.setId(leg.Id);
        conferenceCall.setNumber(leg.User.Number);
        conferenceCall.setName(leg.User.Name);
        conferenceCall.setState(hangup ? CallState.HANGUP : leg.State);
        conferenceCall.setRoomId(leg.Room?.Id);
        conferenceCall.setAdmin(Boolean.valueOf(leg.Admin));
        conferenceCall.setMuted(Boolean.valueOf(leg.Muted));
        conferenceCall.setListening(Boolean.valueOf(leg.Listening));
        conferenceCall.setTalking(Boolean.valueOf(leg.State == CallState.CONFERENCE_ACTIVE && !leg.Muted));
        conferenceCall.setWantToSpeak(java.lang.Integer.valueOf(leg.WantsToSpeak ? 1 : 0));
        conferenceCall.setEnteredTimestamp(leg.Entered);
        return conferenceCall;
    }

    private static CcbsCall ToCcbsCall(Leg leg, CcbsCallState state)
    {
        var ccbsCall = new CcbsCall();
        ccbsCall.setId(leg.Id);
        ccbsCall.setCcbsCallState(state);
        ccbsCall.setTimestamp(leg.Start);
        ccbsCall.setCallerNumber(leg.User.Number);
        ccbsCall.setCallerName(leg.User.Name);
        ccbsCall.setCalledNumber(leg.Other.Number);
        ccbsCall.setCalledName(leg.Other.Name);
        ccbsCall.setCaller(Boolean.TRUE);
        return ccbsCall;
    }
}
