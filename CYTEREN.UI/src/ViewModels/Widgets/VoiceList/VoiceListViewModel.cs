/*
 * Shows one list whose source switches between the voicemail list service and the monitor list
 * service, depending on the folder the filter selects. Filter changes flow from the current filter
 * view model into Reload, which sets IsRecordedCalls and asks the matching service to load. That
 * flag drives the DynamicData pipeline, which connects to the chosen service and binds proxies
 * into VoiceList. The voice player reads the selected entry through TryGetVoiceMailInfo, while
 * deleting and calling go to whichever service matches each entry.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DynamicData;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Widgets.Base;

namespace CYTEREN.UI.ViewModels.Widgets.VoiceList;

/// <summary>
/// Voicemail list widget: the voicemails and recorded calls of the folder the filter selects, and
/// a player for the selected one.
/// </summary>
public class VoiceListViewModel : WidgetViewModel, IContentFilter<VoiceListFilterViewModel>, IRequireVoicePlayerViewModel
{
    /// <summary>
    /// The saved filter type is VoiceListWorkspaceFrameContentFilter, and there is no info type.
    /// </summary>
    public static AttachableInfo AttachableInfo { get; } = new()
    {
        Title = LocalizationResource.CommonVoiceList,
        IconUri = ImageManager.GetIconUri("voicemail.svg"),
        WorkspaceFrameContentType = WorkspaceFrameContentType.VoiceList,
        AttachableGroup = AttachableGroup.Telephony,
        AttachableType = CYTEREN.UI.Controls.AttachableType.Normal,
        WorkspaceFrameContentFilterType = typeof(VoiceListWorkspaceFrameContentFilter),
        WorkspaceFrameContentInfoType = null,
        DefaultHeight = 6,
        DefaultWidth = 4,
        MinimalHeight = 3,
        MinimalWidth = 2,
    };

    private readonly IVoicemailListService _voicemailListService;
    private readonly IMonitorListService _monitorListService;
    private readonly IPhoneService _phoneService;
    private readonly IDisposable _voiceListSubscribe;
    private readonly IDisposable _filterViewModelSubscribe;
    private readonly IDisposable _selectedEntryChangedSubscribe;
    /// <summary>
    /// Filled by Bind in the constructor. With a threshold of 25, a change set of more than 25
    /// changes resets the collection instead of applying item by item. DisposeMany disposes proxies
    /// removed from it, and Switch drops the old source's subscription when the flag flips.
    /// </summary>
    private readonly ReadOnlyObservableCollection<VoiceListEntryProxy> _voiceList;
    /// <summary>
    /// Replaced whenever a new filter view model arrives, and ended by Dispose.
    /// </summary>
    private IDisposable? _filterSubscribe;
    private bool _disposed;

    public ReadOnlyObservableCollection<VoiceListEntryProxy> VoiceList => _voiceList;

    [Reactive]
    public VoiceListEntryProxy? SelectedVoiceListEntry { get; set; }

    /// <summary>
    /// Private flag set only by Reload; it selects the source of the list pipeline.
    /// </summary>
    [Reactive]
    private bool IsRecordedCalls { get; set; }

    public VoicePlayerViewModel VoicePlayerViewModel { get; private set; }

    [Reactive]
    public VoiceListFilterViewModel? FilterViewModel { get; set; }

    /// <summary>
    /// Explicit interface property. Assigning a ContentFilterViewModel of another type through
    /// IContentFilter throws InvalidCastException, while null passes through.
    /// </summary>
    ContentFilterViewModel? IContentFilter.FilterViewModel
    {
        get => FilterViewModel;
        set => FilterViewModel = (VoiceListFilterViewModel?)value;
    }

    public ReactiveCommand<Unit, Unit> LoadEntriesCommand { get; }
    public ReactiveCommand<VoiceListEntryProxy, Unit> DeleteEntryCommand { get; }
    public ReactiveCommand<string, Unit> PlaceCallCommand { get; }

    public VoiceListViewModel(IVoicemailListService? voicemailListService = null, IPhoneService? phoneService = null,
        IAudioPlayerService? audioPlayerService = null, IMonitorListService? monitorListService = null, IScheduler? scheduler = null)
    {
        _voicemailListService = voicemailListService ?? Locator.Current.GetService<IVoicemailListService>()!;
        _monitorListService = monitorListService ?? Locator.Current.GetService<IMonitorListService>()!;
        _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>()!;
        // May remain null; the selection handler then skips stopping playback.
        audioPlayerService ??= Locator.Current.GetService<IAudioPlayerService>();

        // The list's own service moves a played voicemail, so the list shows the new folder.
        VoicePlayerViewModel = new VoicePlayerViewModel(this, _voicemailListService);

        // Playback stops when another entry is selected.
        _selectedEntryChangedSubscribe = this.WhenAnyValue(x => x.SelectedVoiceListEntry).WhereNotNull()
            .Subscribe(_ => audioPlayerService?.Stop());

        // Only the current filter view model's FilterChanged reloads the list; it replays its
        // current filter, so a new filter view model loads at once.
        _filterViewModelSubscribe = this.WhenAnyValue(x => x.FilterViewModel).WhereNotNull()
            .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
            .Subscribe(filterViewModel =>
            {
                // The old subscription is disposed before the new one is made, so a replaced
                // filter view model no longer reloads the list.
                _filterSubscribe?.Dispose();
                _filterSubscribe = filterViewModel.FilterChanged
                    .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                    .Subscribe(Reload);
            });

        // The recorded-calls folder shows the monitor list, every other folder the voicemails.
        _voiceListSubscribe = this.WhenAnyValue(x => x.IsRecordedCalls)
            .Select(isRecordedCalls => isRecordedCalls ? _monitorListService.Connect() : _voicemailListService.Connect())
            .Switch()
            .Transform(uciVoiceListEntry => new VoiceListEntryProxy(uciVoiceListEntry))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Bind(out _voiceList, 25)
            .DisposeMany()
            .Subscribe();

        LoadEntriesCommand = ReactiveCommand.Create(Load);
        // Deletion uses the entry passed as the parameter, not the current selection.
        DeleteEntryCommand = ReactiveCommand.CreateFromTask<VoiceListEntryProxy>(DeleteEntryAsync);
        PlaceCallCommand = ReactiveCommand.Create<string>(PlaceCall);
    }

    /// <summary>
    /// False while no entry is selected.
    /// </summary>
    public bool TryGetVoiceMailInfo(out string voiceMailId, out DateTime voiceMailTimestamp, out UciVoiceFolder? uciVoiceFolder, out bool isRecordedCall)
    {
        // Read once, so all four outputs come from the same entry even if the selection changes
        // meanwhile. With no selection the outputs are an empty id, the default timestamp, a null
        // folder and false, and the method returns false. An entry whose id is empty also returns
        // false.
        var voiceListEntry = SelectedVoiceListEntry;

        voiceMailId = voiceListEntry?.Id ?? string.Empty;
        voiceMailTimestamp = voiceListEntry?.Timestamp ?? default;
        uciVoiceFolder = voiceListEntry?.UciVoiceFolder;
        isRecordedCall = voiceListEntry?.IsRecordedCall ?? false;

        return !string.IsNullOrEmpty(voiceMailId);
    }

    private async Task DeleteEntryAsync(VoiceListEntryProxy voiceListEntry)
    {
        await (voiceListEntry.IsRecordedCall ? _monitorListService.DeleteEntryAsync(voiceListEntry.Id) : _voicemailListService.DeleteEntryAsync(voiceListEntry.Id));
    }

    private void PlaceCall(string phoneNumber)
    {
        // The number is tagged as coming from a call list.
        _phoneService.PlaceCallWithPhone(phoneNumber, phoneNumberSource: PhoneNumberSource.CallList);
    }

    private void Reload(VoicemailListFilter? voicemailListFilter)
    {
        // A null filter, or any folder other than recorded calls, counts as voicemail. The flag is
        // set before loading, and WhenAnyValue reacts to the change synchronously, so the pipeline
        // has already switched source when Load is called.
        IsRecordedCalls = voicemailListFilter?.VoicemailFolder is VoicemailFolder.RecordedCalls;
        if (IsRecordedCalls)
        {
            // The voicemail filter is converted into a monitor list filter for the recorded-calls
            // source.
            _monitorListService.Load(new MonitorListFilter(voicemailListFilter!), true);
        }
        else
        {
            _voicemailListService.Load(voicemailListFilter!, true);
        }
    }

    private void Load()
    {
        // Reloads the current source without a filter, passing false as the second argument where
        // Reload passes true.
        if (IsRecordedCalls)
        {
            _monitorListService.Load(null!, false);
        }
        else
        {
            _voicemailListService.Load(null!, false);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                // Ends the subscriptions first, then disposes the commands, both list services,
                // the player and the filter view model. The last two references are then cleared.
                // All of this runs only once.
                _filterSubscribe?.Dispose();
                _filterViewModelSubscribe?.Dispose();
                _selectedEntryChangedSubscribe?.Dispose();
                _voiceListSubscribe?.Dispose();
                LoadEntriesCommand?.Dispose();
                DeleteEntryCommand?.Dispose();
                PlaceCallCommand?.Dispose();
                _voicemailListService?.Dispose();
                _monitorListService?.Dispose();
                VoicePlayerViewModel?.Dispose();
                FilterViewModel?.Dispose();

                VoicePlayerViewModel = null!;
                FilterViewModel = null;
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
