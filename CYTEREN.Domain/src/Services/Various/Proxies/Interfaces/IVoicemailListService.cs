/*
 * Gives the loaded voicemail list as DynamicData change sets, loads it through Load with a filter
 * and a reload flag, and deletes entries by id or moves them into another voicemail folder.
 */
using DynamicData;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;

namespace CYTEREN.Domain.Services.Various.Proxies.Interfaces;

/// <summary>
/// The loaded voicemail list.
/// </summary>
public interface IVoicemailListService : IDisposable
{
    IObservable<IChangeSet<UciVoiceListEntry>> Connect();

    void Load(VoicemailListFilter listFilter, bool reload = false);

    void Clear();

    Task DeleteEntryAsync(string voicemailId);

    Task MoveEntryAsync(string voicemailId, UciVoiceFolder uciVoiceFolder);
}
