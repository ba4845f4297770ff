namespace CYTEREN.Domain.Models.Calls;

/// <summary>
/// State of a call. The first sixteen are the server's call states in the server's order
/// (incoming, outgoing, ringing, ringback, connected, parked, conference active, login/logout,
/// music-on-hold test, linked voicemail, voicemail main menu, consultation, conference
/// consultation, inactive conference, call completion on busy, hung up); the initiator names tell
/// who placed the call: RingingInitiatorOutgoing is a call another party placed to this user. The
/// states after them are the participant states of the call manager; the last names are other
/// readers' names for the server's states.
/// </summary>
public enum UciCallState
{
    RingingInitiatorOutgoing,
    RingingInitiatorIncoming,
    PendingInitiatorOutgoing,
    PendingInitiatorIncoming,
    Connected,
    Parked,
    Conference,
    LoginLogout,
    MusicOnHoldTest,
    Voicemail,
    VoicemailMain,
    Consult,
    ConferenceConsult,
    ConferenceInactive,
    CCBS,
    BargeIn,

    Initiated,
    Alerting,
    Ringing,
    Active,
    Up,
    OnHold,
    CallWaiting,
    RetrieveEligible,
    ConferenceLeft,
    Reserved,
    ReservedBusyHold,
    Preserved,
    Hangup,
    BoxActive,
    CALLBACK,

    Offered = PendingInitiatorOutgoing,
    Dialing = PendingInitiatorIncoming,
    Connect = Connected,
    Released = BargeIn,
    Conferenced = Conference,
    ConferencedHold = ConferenceInactive,
    ReservedBusy = CCBS,
    VoicemailBox = Voicemail,
    CONFERENCE = Conference,
    CONFERENCE_PENDING = ConferenceInactive,
    DIALING_BUSY = CCBS
}
