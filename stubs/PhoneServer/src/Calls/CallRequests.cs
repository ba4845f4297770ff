// Plain stand-in for the phone server: the call, conference call and callback requests of one user's session, carried out by the call switch.
using System.Collections.Generic;
using de.cyteren.integration.uci.java.v30.exceptions;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;

namespace PhoneServer.Calls;

/// <summary>The call requests; the phone of a request is the user's, so it names no other device. Requests that the client never sends are refused.</summary>
internal sealed class CallRequests : UciCallRequests
{
    private readonly CallSwitch _switch;
    private readonly UserAccount _user;

    public CallRequests(CallSwitch callSwitch, UserAccount user)
    {
        _switch = callSwitch;
        _user = user;
    }

    internal static UciException Unsupported() => new("Not offered by this server");

    internal static java.util.List ToList(IEnumerable<object> items)
    {
        var list = new java.util.LinkedList();
        foreach (var item in items)
        {
            list.add(item);
        }

        return list;
    }

    public java.util.List getCallIds() => throw Unsupported();

    public Call getCallState(string id) => throw Unsupported();

    public string placeCallWithPhone(string phone, string accountUuid, string num) => _switch.Do(() => _switch.Place(_user, num, null));

    public string placeCallWithNumber(string number, string accountUuid, string num) => throw Unsupported();

    public void hangupCall(string id) => _switch.Do(() => _switch.Hangup(_user, id));

    /// <summary>The client names the call to hold.</summary>
    public void hold(string phone) => _switch.Do(() => _switch.Hold(_user, phone, true));

    public void resume(string id, string calledNumber) => _switch.Do(() => _switch.Hold(_user, id, false));

    public void accept(string id, string calledNumber) => _switch.Do(() => _switch.Accept(_user, id));

    public void acceptWithContext(string id, string calledNumber, string context) => throw Unsupported();

    public void acceptCallElsewhere(string id, string calledNumber) => throw Unsupported();

    public void conference(java.util.List ids, string accountUuid)
    {
        var callIds = new List<string>();
        for (var i = 0; i < (ids?.size() ?? 0); i++)
        {
            callIds.Add(ids!.get(i)?.ToString());
        }

        _switch.Do(() => _switch.Conference(_user, callIds));
    }

    public void forward(string id, string phone) => _switch.Do(() => _switch.Redirect(_user, id, phone, ForwardType.CFI));

    public void transfer(string id, string phone) => _switch.Do(() => _switch.Redirect(_user, id, phone, ForwardType.BLINDTRANSFER));

    public void switchPhone(string phone) => throw Unsupported();

    public void monitor(string phone) => throw Unsupported();

    public void parkAndOrbit(string id, string phone, string comment) => throw Unsupported();

    public void callVoicemailBox(string phone) => throw Unsupported();

    public void grabVoicemailBoxCallerWithPhone(string phone, string aPhone) => _switch.Do(() => _switch.GrabVoicemailBoxCaller(_user, aPhone));

    public void transferToVoicemailBox(string id, string phone) => _switch.Do(() => _switch.ToVoicemail(_user, id, phone));

    public void getCurrentMessageWaitingState() => throw Unsupported();

    public void playDtmf(string id, string digits) => _switch.Do(() => _switch.PlayDtmf(_user, id, digits));

    /// <summary>No call of this server carries an avatar hash, so no hash names an image.</summary>
    public Image getImageOfHash(string hash) => null;

    public string placeConsultationCallWithPhone(string id, string accountUuid, string phone, string cnum) =>
        _switch.Do(() => _switch.Consult(_user, id, cnum));

    public void transferConsultationCall(string consultationCallId) => _switch.Do(() => _switch.TransferConsultation(_user, consultationCallId));

    public void transferToConferenceConsultationCall(string id) => _switch.Do(() => _switch.TransferConsultationToConference(_user, id));

    public void setCallData(string callId, string key, string data) => throw Unsupported();
}

/// <summary>The conference call requests on the rooms of the ad-hoc conferences.</summary>
internal sealed class ConferenceCallRequests : UciConferenceCallRequests
{
    private readonly CallSwitch _switch;
    private readonly UserAccount _user;

    public ConferenceCallRequests(CallSwitch callSwitch, UserAccount user)
    {
        _switch = callSwitch;
        _user = user;
    }

    /// <summary>Ends a member's part of the conference (the admin's way to drop a member).</summary>
    public void hangupCall(string id) => _switch.Do(() => _switch.Hangup(_switch.RoomLeg(_user, id)));

    public void transferToConference(string id, string roomName) => throw CallRequests.Unsupported();

    public void joinToConference(string id, string roomName) => _switch.Do(() => _switch.SetActiveInRoom(_user, id, true));

    public void muteToConference(string id, bool mute) => _switch.Do(() => _switch.ChangeRoomLeg(_user, id, leg => leg.Muted = mute));

    public void listenToConference(string id, bool listen) => _switch.Do(() => _switch.ChangeRoomLeg(_user, id, leg => leg.Listening = listen));

    public void wantToTalkToConference(string id) => _switch.Do(() => _switch.ChangeRoomLeg(_user, id, leg => leg.WantsToSpeak = true));

    public void callNumberToConference(string roomName, string number) => throw CallRequests.Unsupported();

    public void leaveConference(string id) => _switch.Do(() => _switch.SetActiveInRoom(_user, id, false));

    public void quitConference(string id) => _switch.Do(() => _switch.Quit(_user, id));

    public java.util.List getAllConferences() => throw CallRequests.Unsupported();

    public java.util.List getAllConferenceCallsInRoom(string roomName) => throw CallRequests.Unsupported();

    public void allHearInRoom(string roomName) => _switch.Do(() => _switch.ChangeRoom(_user, roomName, leg => leg.Listening = true));

    public void allCanSpeakInRoom(string roomName) => _switch.Do(() => _switch.ChangeRoom(_user, roomName, leg =>
    {
        leg.Muted = false;
        leg.WantsToSpeak = false;
    }));

    public void onlyOneCanSpeakInRoom(string roomName) => _switch.Do(() => _switch.ChangeRoom(_user, roomName, leg => leg.Muted = !leg.Admin));

    public void startManagedConferenceById(string id, string roomName) => throw CallRequests.Unsupported();
}

/// <summary>The callback on busy requests.</summary>
internal sealed class CcbsCallRequests : UciCcbsCallRequests
{
    private readonly CallSwitch _switch;
    private readonly UserAccount _user;

    public CcbsCallRequests(CallSwitch callSwitch, UserAccount user)
    {
        _switch = callSwitch;
        _user = user;
    }

    public void removeAvailableCcbs(string id) => _switch.Do(() => _switch.RemoveCallback(_user, id));

    /// <summary>The client names its own phone: the callback is set on the user's call that met a busy user.</summary>
    public bool ccbs(string phone) => _switch.Do(() => _switch.SetCallback(_user));

    public CcbsAccountState getCcbsAccountState() => throw CallRequests.Unsupported();

    public java.util.List getAllCcbsCalls() => _switch.Do(() => CallRequests.ToList(_switch.Callbacks(_user)));
}
