using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.Domain.Models.Calls;

/// <summary>
/// A call of another user as the user state service reports it: the number and description of
/// the other party, the state and the duration so far.
/// </summary>
public class UciCallInfo
{
    public UciCallInfoState State { get; set; }
    public TimeSpan Duration { get; set; }
    public string Number { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public string Name => string.IsNullOrEmpty(Description) ? Number : Description;
    public int? AccountId { get; set; }

    /// <summary>
    /// When the call began: the time the info was made less the duration the server reported.
    /// </summary>
    public DateTime StartTime { get; set; } = DateTime.Now;

    /// <summary>
    /// The other party withheld its number.
    /// </summary>
    public bool IsAnonymous => string.IsNullOrEmpty(Number) || Number.Equals("anonymous", StringComparison.OrdinalIgnoreCase);

    public UciCallInfo()
    {
    }

    public UciCallInfo(CallInfo callInfo)
    {
        State = callInfo.getState() == null ? UciCallInfoState.Ringing : (UciCallInfoState)callInfo.getState().ordinal();
        Duration = TimeSpan.FromSeconds(callInfo.getDuration());
        StartTime = DateTime.Now - Duration;
        Number = callInfo.getNumber() ?? string.Empty;
        Description = callInfo.getDescription() ?? string.Empty;
        AccountId = callInfo.getAccountId()?.intValue();
    }
}
