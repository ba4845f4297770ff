/*
 * Wraps a voice list entry for binding. Its data properties read straight through from the wrapped
 * entry. UciVoiceFolder is a separate copy, updated from the entry's FolderChanged stream and
 * raising property change on each update. Dispose ends that subscription.
 */
using System;
using System.Reactive.Disposables;
using DynamicData.Binding;
using CYTEREN.Domain.Models.Uci.Lists;

namespace CYTEREN.UI.Models.Proxies;

public class VoiceListEntryProxy:AbstractNotifyPropertyChanged, IDisposable
{
    private readonly IDisposable? _cleanUp;
    private UciVoiceListEntry UciVoiceListEntry { get; set; }
    private UciVoiceFolder _uciVoiceFolder;
    public UciVoiceFolder UciVoiceFolder
    {
        get => _uciVoiceFolder;
        set => SetAndRaise(ref _uciVoiceFolder, value);
    }

    public string Id => UciVoiceListEntry.Id;

    public string Name => UciVoiceListEntry.Name;

    public string PhoneNumber => UciVoiceListEntry.PhoneNumber;

    public string JabberId => UciVoiceListEntry.CallerJabberId;

    public string GroupName => UciVoiceListEntry.GroupName;

    public DateTime Timestamp => UciVoiceListEntry.Timestamp;

    public DateTime StartTime => UciVoiceListEntry.StartTime;

    public TimeSpan Duration => UciVoiceListEntry.Duration;

    public bool IsRecordedCall => UciVoiceListEntry.IsRecordedCall;
    
    public VoiceListEntryProxy(UciVoiceListEntry uciVoiceVoiceListEntry)
    {
        UciVoiceListEntry = uciVoiceVoiceListEntry;
        // UciVoiceFolder keeps its default until FolderChanged first emits. The entry's folder is
        // read only when the stream emits.
        var folderRefresher = uciVoiceVoiceListEntry.FolderChanged
            .Subscribe(_ =>
            {
                UciVoiceFolder = uciVoiceVoiceListEntry.UciVoiceFolder!;
            });
                
        _cleanUp = Disposable.Create(() =>
        {
            folderRefresher.Dispose();
        });
    }

    public void Dispose()
    {
        // Disposable.Create runs its action only once, so repeated Dispose calls do not dispose
        // the subscription again.
        _cleanUp?.Dispose();
    }
}
