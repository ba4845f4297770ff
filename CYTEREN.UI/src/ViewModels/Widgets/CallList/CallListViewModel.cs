/*
 * Drives the call list widget: entries from the call list service have missing names resolved
 * through the WCF service, are wrapped in CallListEntryViewModel and bound on the main-thread
 * scheduler. The service is reloaded with a filter whenever the current filter view model emits
 * one, reloaded without a filter whenever the WCF service reports an Outlook connection as true,
 * and loaded without reload through LoadCallListEntriesCommand. Selecting any entry stops the
 * audio player, and TryGetVoiceMailInfo reports the selected entry's voicemail to the voice player
 * view model built with this instance. Web views of the call-response type that are shown in the
 * call menu are bound separately.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DynamicData;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.Domain.WCF.Services.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Models.WebViews;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Widgets.Base;
using CYTEREN.UI.ViewModels.Widgets.CallList.Controls;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.Widgets.CallList;

#nullable enable

public class CallListViewModel : WidgetViewModel, IContentFilter<CallListFilterViewModel>, IRequireVoicePlayerViewModel
{
    /// <summary>
    /// Static widget description: title, icon, content and filter types, and the default and
    /// minimal sizes the workspace uses when placing this widget.
    /// </summary>
    public static AttachableInfo AttachableInfo { get; } = new()
    {
        Title = LocalizationResource.CommonCallList,
        IconUri = ImageManager.GetIconUri("list.svg"),
        WorkspaceFrameContentType = WorkspaceFrameContentType.CallList,
        AttachableGroup = AttachableGroup.Telephony,
        AttachableType = CYTEREN.UI.Controls.AttachableType.Normal,
        WorkspaceFrameContentFilterType = typeof(CallListWorkspaceFrameContentFilter),
        WorkspaceFrameContentInfoType = null,
        DefaultHeight = 6,
        DefaultWidth = 4,
        MinimalHeight = 3,
        MinimalWidth = 2,
    };

    private readonly System.IDisposable? _callListEntriesSubscribe;
    private readonly ReadOnlyObservableCollection<CallListEntryViewModel> _callListEntries;

    private readonly ICallListService _callListService;
    private readonly IChatService _chatService;
    private readonly System.IDisposable _filterViewModelSubscribe;
    private readonly System.IDisposable _reloadSubscribe;
    private readonly System.IDisposable _selectedCallListEntryChangedSubscribe;
    private readonly IWcfService _wcfService;
    private readonly System.IDisposable? _webViewCallResponseSubscribe;
    private readonly ReadOnlyObservableCollection<WebView> _webViewCallResponses;
    private bool _disposed;
    /// <summary>
    /// Not readonly because it is replaced each time a new filter view model is assigned.
    /// </summary>
    private IDisposable? _filterSubscribe;


    [Reactive]
    public CallListEntryViewModel? SelectedCallListEntryViewModel { get; set; }

    public ReadOnlyObservableCollection<CallListEntryViewModel> CallListEntries => _callListEntries;
    public ReadOnlyObservableCollection<WebView> WebViewCallResponses => _webViewCallResponses;
    public VoicePlayerViewModel VoicePlayerViewModel { get; private set; }

    [Reactive]
    public CallListFilterViewModel? FilterViewModel { get; set; }

    /// <summary>
    /// Explicit interface access for the shared filter contract; the cast lets null through but
    /// throws InvalidCastException for any other filter view model type.
    /// </summary>
    ContentFilterViewModel? IContentFilter.FilterViewModel
    {
        get => FilterViewModel;
        set => FilterViewModel = (CallListFilterViewModel?)value;
    }

    public ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> LoadCallListEntriesCommand { get; }
    public ReactiveCommand<string?, System.Reactive.Unit> ShowRelatedChatCommand { get; }

    public CallListViewModel(ICallListService? callListService = null, IChatService? chatService = null, IWebViewService? webViewService = null, IAudioPlayerService? audioPlayerService = null, IWcfService? wcfService = null, IScheduler? scheduler = null)
    {
        _callListService = callListService ?? Splat.Locator.Current.GetService<ICallListService>()!;
        _chatService = chatService ?? Splat.Locator.Current.GetService<IChatService>()!;
        _wcfService = wcfService ?? Splat.Locator.Current.GetService<IWcfService>()!;
        audioPlayerService ??= Splat.Locator.Current.GetService<IAudioPlayerService>();
        webViewService ??= Splat.Locator.Current.GetService<IWebViewService>();

        VoicePlayerViewModel = new VoicePlayerViewModel(this);

        // Only non-null selections trigger this, so clearing the selection leaves playback
        // running.
        _selectedCallListEntryChangedSubscribe = this.WhenAnyValue(x => x.SelectedCallListEntryViewModel).WhereNotNull().Subscribe(_ => { audioPlayerService!.Stop(); });

        // When a new filter view model arrives, the old FilterChanged subscription is disposed
        // first so only the current filter drives reloads. Because FilterChanged replays its
        // latest value, subscribing triggers an immediate reload with that filter. Assigning null
        // is filtered out, so the previous subscription stays active.
        _filterViewModelSubscribe = this.WhenAnyValue(x => x.FilterViewModel).WhereNotNull()
            .ObserveOn(scheduler ?? ReactiveUI.RxApp.TaskpoolScheduler).Subscribe(x =>
            {
                _filterSubscribe?.Dispose();
                _filterSubscribe = x.FilterChanged.ObserveOn(scheduler ?? ReactiveUI.RxApp.MainThreadScheduler).Subscribe(Reload);
            });

        // Names are resolved before wrapping, so each CallListEntryViewModel starts with the
        // resolved name. A reset threshold of 25 makes larger change sets reset the bound
        // collection, and DisposeMany disposes entry view models as they are removed.
        _callListEntriesSubscribe = _callListService?.Connect().TransformAsync(ResolveNumberToNameAsync)
            .Transform(uciCallListEntry => new CallListEntryViewModel(uciCallListEntry, _callListService!))
            .ObserveOn(scheduler ?? ReactiveUI.RxApp.MainThreadScheduler).Bind(out _callListEntries, 25).DisposeMany().Subscribe();

        // Keeps only call-response web views that are URL views with ShowInCallMenu set.
        _webViewCallResponseSubscribe = webViewService?.Connect()
            .Filter(x => x.WebViewType == WebViewType.CallResponse && x is WebViewUrl { ShowInCallMenu: true })
            .Bind(out _webViewCallResponses, 25).Subscribe();

        // Only true values pass, so a disconnect never causes a reload; each connect reloads with
        // no filter.
        _reloadSubscribe = _wcfService.IsOutlookConnectedChanged.Where(isOutlookConnected => isOutlookConnected)
            .ObserveOn(scheduler ?? ReactiveUI.RxApp.MainThreadScheduler)
            .Subscribe(_ => Reload(null));

        LoadCallListEntriesCommand = ReactiveCommand.Create(Load);
        ShowRelatedChatCommand = ReactiveCommand.CreateFromTask<string?>(ShowRelatedChatAsync);
    }

    /// <summary>
    /// Requires a selected entry, since it is dereferenced without a check. It returns true only
    /// when the voicemail id is non-empty; the folder is always null and isRecordedCall is always
    /// false here.
    /// </summary>
    public bool TryGetVoiceMailInfo(out string voiceMailId, out DateTime voiceMailTimestamp, out UciVoiceFolder? uciVoiceFolder, out bool isRecordedCall)
    {
        CallListEntryProxy callListEntryProxy = SelectedCallListEntryViewModel!.CallListEntryProxy;

        voiceMailId = callListEntryProxy.VoicemailId;
        voiceMailTimestamp = callListEntryProxy.Timestamp;
        uciVoiceFolder = null;
        isRecordedCall = false;

        return !string.IsNullOrEmpty(voiceMailId);
    }

    private async Task ShowRelatedChatAsync(string? jabberId)
    {
        if (string.IsNullOrEmpty(jabberId))
            return;

        await _chatService.OpenPeer2PeerChatSessionAsync(jabberId, true, false, true);
    }

    /// <summary>
    /// Only entries whose name fails HasName are looked up. A null or empty result from the WCF
    /// service leaves the existing name in place. The entry is changed in place and the same
    /// instance is returned.
    /// </summary>
    private async Task<UciCallListEntry> ResolveNumberToNameAsync(UciCallListEntry uciCallListEntry)
    {
        if (uciCallListEntry.Name.HasName() == false)
        {
            string name = await _wcfService.ResolveNumberToNameAsync(uciCallListEntry.PhoneNumber) ?? "";
            if (!string.IsNullOrEmpty(name))
                uciCallListEntry.Name = name;
        }

        return uciCallListEntry;
    }

    /// <summary>
    /// Reload and Load differ only in the arguments to the service's Load: Reload passes the given
    /// filter and true, the command passes null and false.
    /// </summary>
    private void Reload(CallListFilter? callListFilter = null)
        => _callListService.Load(callListFilter, true);

    private void Load()
        => _callListService.Load(null, false);

    /// <summary>
    /// The filter subscription is disposed first, so no further reload reaches the call list
    /// service before that service is disposed too. The child view models are then disposed and
    /// their properties cleared.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                _filterSubscribe?.Dispose();
                _selectedCallListEntryChangedSubscribe?.Dispose();
                _filterViewModelSubscribe?.Dispose();
                _callListEntriesSubscribe?.Dispose();
                _webViewCallResponseSubscribe?.Dispose();
                _reloadSubscribe?.Dispose();
                LoadCallListEntriesCommand?.Dispose();
                ShowRelatedChatCommand?.Dispose();
                _callListService?.Dispose();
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
