namespace CYTEREN.Domain.Models.Uci.Lists;

/// <summary>
/// Folder of a voicemail. VoicemailNew (the inbox), VoicemailOld and VoicemailPrivate are the
/// server's folders; Deleted is none of them. The other names are names of the same folders.
/// </summary>
public enum UciVoiceFolder
{
    VoicemailNew,
    VoicemailOld,
    VoicemailPrivate,
    Deleted,

    VoicemailInbox = VoicemailNew,
    New = VoicemailNew,
    Untreated = VoicemailNew,
    Read = VoicemailOld,
    Saved = VoicemailPrivate
}
