/*
 * Turns a CallFolder choice into the pair of call direction and call result the server is asked
 * for, while the base class carries time, group and order. All of these are fixed at construction.
 */
using CYTEREN.Domain.Models.Uci.Lists;

namespace CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;

/// <summary>
/// Call list filter: the folder gives the direction and the result the server is asked for.
/// No folder means all calls.
/// </summary>
public class CallListFilter : ListFilter
{
    public CallListFilter(CallFolder? callFolder, TimeFilter? timeFilter, GroupFilter? groupFilter, bool isAscending = false)
        : base(timeFilter, groupFilter, isAscending)
    {
        CallFolder = callFolder ?? CallFolder.All;
        (Direction, CallResult) = CallFolder switch
        {
            CallFolder.Incoming => (UciCallDirection.CdrInbound, UciCallResult.CdrResultBoth),
            CallFolder.Outgoing => (UciCallDirection.CdrOutbound, UciCallResult.CdrResultBoth),
            CallFolder.Missed => (UciCallDirection.CdrBoth, UciCallResult.CdrMissed),
            CallFolder.Answered => (UciCallDirection.CdrBoth, UciCallResult.CdrAnswered),
            CallFolder.Voicemail => (UciCallDirection.CdrInbound, UciCallResult.CdrMissed),
            _ => (UciCallDirection.CdrBoth, UciCallResult.CdrResultBoth)
        };
    }

    public CallFolder CallFolder { get; }
    public UciCallDirection Direction { get; }
    public UciCallResult CallResult { get; }
    /// <summary>
    /// The sort field is always the start time; no constructor parameter changes it.
    /// </summary>
    public UciCallListEntryProperties SortBy { get; } = UciCallListEntryProperties.CdrStartTime;
}
