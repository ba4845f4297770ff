namespace CYTEREN.Domain.Models.Uci.Lists;

/// <summary>
/// Direction of a call list entry; CdrBoth asks the server for both directions. Inbound and
/// Outbound are other names of CdrInbound and CdrOutbound.
/// </summary>
public enum UciCallDirection
{
    CdrInbound,
    CdrOutbound,
    CdrBoth,

    Inbound = CdrInbound,
    Outbound = CdrOutbound
}
