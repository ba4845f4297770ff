namespace CYTEREN.Domain.Models.Uci.Lists;

/// <summary>
/// Field a voicemail list is sorted by.
/// </summary>
public enum UciVoicemailListEntryProperties
{
    VoicemailId,
    VoicemailMailboxId,
    VoicemailMailboxName,
    VoicemailFolder,
    VoicemailCalledNumber,
    VoicemailCallerNumber,
    VoicemailCallDescription,
    VoicemailStartTime,
    VoicemailDuration,
    VoicemailGroupId,
    VoicemailCallerJabberId
}
