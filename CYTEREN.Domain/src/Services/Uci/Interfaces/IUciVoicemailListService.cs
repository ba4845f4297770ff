using CYTEREN.Domain.Models.Uci.Lists;

namespace CYTEREN.Domain.Services.Uci.Interfaces;

/// <summary>
/// The voicemails on the server: list, move, delete, the recording and the mailboxes.
/// </summary>
public interface IUciVoicemailListService
{
    List<UciMailbox> MailboxInfos { get; }

    Task<List<UciVoiceListEntry>?> GetVoiceMailListAsync(DateTime endDate, DateTime startDate, string mailboxFilter,
        UciVoiceFolder folder, UciVoicemailListEntryProperties orderBy, UciOrderDirection uciOrderDirection,
        int startOffset, int requestCount);

    Task DeleteVoiceMailListEntryAsync(string voiceMailId);

    Task DeleteVoiceMailEntriesAsync(List<string>? voiceMailIds);

    Task MoveVoiceMailListEntryAsync(string voiceMailId, UciVoiceFolder voiceMailFolder);

    Task MoveVoiceMailListEntriesAsync(List<string>? voiceMailIds, UciVoiceFolder voiceMailFolder);

    /// <summary>
    /// The local path of the recording.
    /// </summary>
    Task<string> GetVoiceMailFileAsync(string voiceMailId);

    Task<FileStream?> GetVoiceMailFileStreamAsync(string voiceMailId);

    /// <summary>
    /// The folder of a voicemail of the given day; null when it is not found in time.
    /// </summary>
    Task<UciVoiceFolder?> GetVoiceMailFolderAsync(string voiceMailId, DateTime timestamp);
}
