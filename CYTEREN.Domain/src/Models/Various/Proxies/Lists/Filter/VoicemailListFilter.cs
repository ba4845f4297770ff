using CYTEREN.Domain.Models.Uci.Lists;

namespace CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;

/// <summary>
/// Voice list filter. Voicemail and Untreated ask for the new voicemails (the list adds the old
/// ones); the group filter may name a mailbox.
/// </summary>
public class VoicemailListFilter : ListFilter
{
    public VoicemailListFilter(VoicemailFolder? voicemailFolder, TimeFilter? timeFilter, GroupFilter? groupFilter, bool isAscending = false)
        : base(timeFilter, groupFilter, isAscending)
    {
        VoicemailFolder = voicemailFolder ?? VoicemailFolder.Voicemail;
        Folder = VoicemailFolder switch
        {
            VoicemailFolder.Saved => UciVoiceFolder.VoicemailPrivate,
            VoicemailFolder.Deleted => UciVoiceFolder.Deleted,
            _ => UciVoiceFolder.VoicemailNew
        };
    }

    public VoicemailFolder VoicemailFolder { get; }
    public UciVoiceFolder Folder { get; }
    public UciVoicemailListEntryProperties SortBy { get; } = UciVoicemailListEntryProperties.VoicemailStartTime;
}
