namespace CYTEREN.Domain.Models.Uci.Lists;

/// <summary>
/// Field a call list is sorted by.
/// </summary>
public enum UciCallListEntryProperties
{
    CdrId,
    CdrCalledNumber,
    CdrCallerNumber,
    CdrCallDescription,
    CdrStartTime,
    CdrDuration,
    CdrDirection,
    CdrResult,
    CdrVoicemailId,
    CdrGroupId,
    CdrCallerJabberId,
    CdrCalledBack,
    CdrComment,
    CdrAnsweredBy
}
