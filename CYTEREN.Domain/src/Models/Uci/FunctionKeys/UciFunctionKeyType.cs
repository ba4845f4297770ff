namespace CYTEREN.Domain.Models.Uci.FunctionKeys;

/// <summary>
/// The kind of a function key. A busy lamp field key, which shows a colleague, is System; a quick
/// dial key is QuickSpeedDial; the server's other key types keep their names. Private and the kinds
/// from Advisory on are the further kinds that the widgets tell apart; the server's keys are none
/// of them.
/// </summary>
public enum UciFunctionKeyType
{
    None,
    System,
    QuickSpeedDial,
    GroupLogin,
    SignalNumber,
    ModuleActivation,
    DoNotDisturb,
    CompletionOfCallsToBusySubscriber,
    ParkAndOrbit,
    ForwardCallUnconditional,
    ForwardCallBusy,
    ForwardCallNoResponse,
    ForwardNumberUnconditional,
    Separator,
    PhoneContactSearch,
    PhoneContactList,
    PhoneCallListIncoming,
    PhoneCallListMissed,
    PhoneCallListOutgoing,
    PhoneGenericUrl,
    PhoneDtmf,
    ForwardToTarget,
    Private,
    Advisory,
    Server,
    ExecuteApplication,
    Application,
    Conference,
    ExecuteUrl,
    SendUrlOnClick,
    ExecuteAfterDialing,
    DialSelection
}
