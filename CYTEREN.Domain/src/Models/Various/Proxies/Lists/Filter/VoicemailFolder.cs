namespace CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;

/// <summary>
/// The voicemails a voice list shows; RecordedCalls is the monitor list.
/// </summary>
public enum VoicemailFolder
{
    Voicemail,
    Untreated,
    Saved,
    Deleted,
    Anonymous,
    RecordedCalls
}
