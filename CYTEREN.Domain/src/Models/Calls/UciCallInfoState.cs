namespace CYTEREN.Domain.Models.Calls;

/// <summary>
/// State of a call of another user (Ringing, Connected and OnHold in the order of the server's
/// values); Outgoing is a call the user places that still rings.
/// </summary>
public enum UciCallInfoState
{
    Ringing,
    Connected,
    OnHold,
    Outgoing
}
