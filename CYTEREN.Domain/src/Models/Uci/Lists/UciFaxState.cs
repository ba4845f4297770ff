namespace CYTEREN.Domain.Models.Uci.Lists;

/// <summary>
/// State of a fax. The first nine are the server's states of a fax being sent, in the server's
/// order; Ready is a fax waiting on this computer or one that needs no sending, Received a fax
/// that came in.
/// </summary>
public enum UciFaxState
{
    Waiting,
    NoFile,
    Proceeding,
    NoAnswer,
    Busy,
    Sending,
    NoFax,
    Sent,
    Failed,

    Ready,
    Received
}
