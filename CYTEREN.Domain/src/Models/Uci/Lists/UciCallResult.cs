namespace CYTEREN.Domain.Models.Uci.Lists;

/// <summary>
/// Result of a call list entry, or the result a call list request is restricted to
/// (CdrResultBoth: answered and missed). Answered and Missed are other names of CdrAnswered and
/// CdrMissed.
/// </summary>
public enum UciCallResult
{
    CdrAnswered,
    CdrMissed,
    CdrResultBoth,
    CdrWithComment,
    CdrCalledBack,
    CdrWithoutComment,
    CdrNotCalledBack,

    Answered = CdrAnswered,
    Missed = CdrMissed
}
