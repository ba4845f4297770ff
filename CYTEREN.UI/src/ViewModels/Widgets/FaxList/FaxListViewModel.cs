/*
 * Builds a bindable list of fax entries by merging remote fax list entries from the fax list
 * service with locally queued outgoing faxes, each stream filtered by the folder in the current
 * FaxListFilter. The filter view-model pushes FaxListFilter values, and each new value both
 * reloads the service and rebuilds the predicates applied to both streams. Remote entries without
 * a name get one looked up from their phone number through the WCF service before they are wrapped
 * in proxies and entry view-models. The list is also reloaded with no filter whenever the WCF
 * service reports Outlook as connected, and Dispose releases every subscription along with the
 * service and the filter view-model.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.Domain.WCF.Services.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Models.Widgets;
using CYTEREN.UI.Models.Widgets.Proxies.Filters;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Models.Workspace.AttachableDefinition;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Widgets.Base;
using CYTEREN.UI.ViewModels.Widgets.FaxList.Controls;
using CYTEREN.UI.Views.Widgets.FaxList;
using CYTEREN.UI.Views.Widgets.FaxList.Controls;
using CYTEREN.UI.Views.Widgets.FaxList.Filter;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.Widgets.FaxList;

/// <summary>
///     Fax list content view-model.
/// </summary>
public class FaxListViewModel : WidgetViewModel, IContentFilter<FaxListFilterViewModel>, IDisposable
{
    private readonly IFaxListService _faxListService;
    private readonly IWcfService _wcfService;
    private readonly IDisposable? _faxListSubscribe;
    private readonly IDisposable _filterReloadSubscribe;
    private readonly IDisposable _filterViewModelSubscribe;
    private readonly ReadOnlyObservableCollection<FaxListEntryViewModel> _faxList;
    private readonly IDisposable _reloadSubscribe;
    private bool _disposed;
    /// <summary>
    /// Replaced whenever FilterViewModel changes, so only the latest filter view-model's
    /// FilterChanged stream can set FaxListFilter.
    /// </summary>
    private IDisposable? _filterSubscribe;

    /// <summary>
    ///     Initializes a new instance of the <see cref="FaxListViewModel" /> class.
    /// </summary> 
    public FaxListViewModel(IFaxListService? faxListService = null, IFaxQueueService? faxQueueService = null,
        IWcfService? wcfService = null,
        IScheduler? scheduler = null)
    {
        // Services that are not passed in come from the Splat locator, so tests can inject
        // services and a scheduler instead.
        _faxListService = faxListService ?? Locator.Current.GetService<IFaxListService>()!;
        _wcfService = wcfService ?? Locator.Current.GetService<IWcfService>()!;
        faxQueueService ??= Locator.Current.GetService<IFaxQueueService>()!;

        // set fax list filter.
        _filterViewModelSubscribe = this.WhenAnyValue(x => x.FilterViewModel)
            .WhereNotNull()
            .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
            .Subscribe(
                x =>
                {
                    // Disposing the previous subscription first stops a replaced filter view-model
                    // from still overwriting FaxListFilter.
                    _filterSubscribe?.Dispose();
                    _filterSubscribe = x.FilterChanged
                        .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                        .Subscribe(
                            faxListFilter =>
                            {
                                // Setting this reactive property drives the reload subscription
                                // and both predicate streams below.
                                FaxListFilter = faxListFilter;
                            });
                });

        // reload calls on filter changed.
        _filterReloadSubscribe = this.WhenAnyValue(x => x.FaxListFilter)
            .WhereNotNull()
            .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
            .Subscribe(Reload);

        // filter remote fax list per user creation.
        IObservable<Func<UciFaxListEntry, bool>> filterUciFaxListEntries = this.WhenValueChanged(
                x => x.FaxListFilter)
            .WhereNotNull()
            .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
            .Select(FilterFaxEntryLocal);

        // filter local fax queue per user.
        IObservable<Func<QueuedFax, bool>> filterQueuedFax = this.WhenValueChanged(
                x => x.FaxListFilter)
            .WhereNotNull()
            .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
            .Select(FilterFaxQueueLocal);

        // Remote entries are filtered, given a resolved name and wrapped. Queued faxes are
        // filtered, wrapped as outbox proxies, re-evaluated when RetryCount changes and sorted by
        // LastChange. The merged set is re-evaluated when UciFaxFolder changes, turned into
        // view-models, bound to _faxList on the main scheduler, and each view-model is disposed
        // when it is removed.
        _faxListSubscribe = _faxListService?.Connect()
            .Filter(filterUciFaxListEntries)
            .TransformAsync(ResolveNumberToNameAsync)
            .Transform(uciFaxListEntry => new FaxListEntryProxy(uciFaxListEntry))
            .Merge(faxQueueService.Connect()
                .Filter(filterQueuedFax)
                .Transform(x =>
                    (FaxListEntryProxy)new OutboxFaxListEntryProxy(x))
                .AutoRefresh(x => x.RetryCount)
                .Sort(SortExpressionComparer<FaxListEntryProxy>.Ascending(x => x.LastChange))
                .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
                .DisposeMany())
            .AutoRefresh(x => x.UciFaxFolder)
            .Transform(faxListEntryProxy => new FaxListEntryViewModel(faxListEntryProxy, _faxListService))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Bind(out _faxList)
            .DisposeMany()
            .Subscribe();

        // Only true values pass, so Outlook connecting triggers a reload with a null filter, while
        // a disconnect does nothing.
        _reloadSubscribe = _wcfService.IsOutlookConnectedChanged.Where(isOutlookConnected => isOutlookConnected)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Subscribe(_ => { Reload(null); });

        // Load asks the service for entries with a null filter and no reload flag, unlike Reload.
        LoadEntriesCommand = ReactiveCommand.Create(Load);
    }

    /// <summary>
    ///     Gets or sets the fax list filter.
    /// </summary>
    [Reactive]
    private FaxListFilter? FaxListFilter { get; set; }

    /// <summary>
    ///     Gets the fax list filter view-model.
    /// </summary>
    [Reactive]
    public new FaxListFilterViewModel? FilterViewModel { get; set; }

    /// <summary>
    /// Setting a ContentFilterViewModel that is not a FaxListFilterViewModel throws
    /// InvalidCastException because of the direct cast.
    /// </summary>
    ContentFilterViewModel? IContentFilter.FilterViewModel
    {
        get => FilterViewModel;
        set => FilterViewModel = (FaxListFilterViewModel?)value;
    }

    /// <summary>
    ///     Gets the fax list.
    /// </summary>
    public ReadOnlyObservableCollection<FaxListEntryViewModel> FaxList => _faxList;

    /// <summary>
    ///     Gets the command that loads the fax list entries.
    /// </summary>
    public ReactiveCommand<Unit, Unit> LoadEntriesCommand { get; }

    /// <summary>
    ///     Gets a predicate filter that express which fax list entries are filtered.
    /// </summary>
    /// <param name="faxListFilter">The fax list filter.</param>
    /// <returns>The predicate for the fax list entries.</returns>
    private Func<UciFaxListEntry, bool> FilterFaxEntryLocal(FaxListFilter? faxListFilter)
    {
        // With no filter, the predicate rejects every remote entry.
        if (faxListFilter == null)
        {
            return uciFaxListEntry => false;
        }

        // Any filter folder from New through Sent shows every entry whose folder lies in that
        // whole range, so those folders appear together. Failed and Deleted each match only
        // themselves. Outbox shows no remote entries because outbox items come from the fax queue.
        return uciFaxListEntry => faxListFilter.Folder switch
        {
            >= UciFaxFolder.New and <= UciFaxFolder.Sent => uciFaxListEntry.UciFaxFolder is >=
                UciFaxFolder.New and <= UciFaxFolder.Sent,
            UciFaxFolder.Failed => uciFaxListEntry.UciFaxFolder is UciFaxFolder.Failed,
            UciFaxFolder.Deleted => uciFaxListEntry.UciFaxFolder is UciFaxFolder.Deleted,
            UciFaxFolder.Outbox => false,
            _ => false
        };
    }

    /// <summary>
    ///     Gets a predicate filter that express which fax queue entries are filtered.
    /// </summary>
    /// <param name="faxListFilter">The fax list filter.</param>
    /// <returns>The predicate for the fax queue entries.</returns>
    private Func<QueuedFax, bool> FilterFaxQueueLocal(FaxListFilter faxListFilter)
    {
        // With no filter, every queued fax passes.
        if (faxListFilter == null)
        {
            return _ => true;
        }

        // The fax itself is ignored: all queued faxes are shown when the Outbox folder is
        // selected, and none otherwise.
        return _ => faxListFilter.Folder is UciFaxFolder.Outbox;
    }

    private async Task<UciFaxListEntry> ResolveNumberToNameAsync(UciFaxListEntry uciFaxListEntry)
    {
        // Entries that already have a name skip the remote lookup.
        if (uciFaxListEntry.Name.HasName())
        {
            return uciFaxListEntry;
        }

        var resolveNumberToNameAsync = await _wcfService.ResolveNumberToNameAsync(uciFaxListEntry.PhoneNumber);
        // A null or empty lookup result keeps the entry's existing name.
        if (!string.IsNullOrEmpty(resolveNumberToNameAsync))
        {
            uciFaxListEntry.Name = resolveNumberToNameAsync;
        }

        return uciFaxListEntry;
    }

    private void Reload(FaxListFilter? faxListFilter)
    {
        // Passes the current filter together with true, whereas Load passes null and leaves the
        // second argument at its default.
        _faxListService.Load(faxListFilter, true);
    }

    private void Load()
    {
        _faxListService.Load(null);
    }

    #region IDisposable

    /// <inheritdoc />
    protected override void Dispose(bool disposing)
    {
        // The flag makes a second Dispose call release nothing again, while base.Dispose still
        // runs on every call.
        if (!_disposed)
        {
            if (disposing)
            {
                // The inner filter subscription is disposed before the outer one that creates it,
                // so it is not left running.
                _filterSubscribe?.Dispose();
                _filterViewModelSubscribe.Dispose();
                _filterReloadSubscribe.Dispose();
                _faxListSubscribe?.Dispose();
                _reloadSubscribe.Dispose();
                LoadEntriesCommand.Dispose();
                // The fax list service is disposed here even when it was passed in rather than
                // taken from the locator.
                _faxListService?.Dispose();

                FilterViewModel?.Dispose();
                // Clearing the property lets WhereNotNull drop the change instead of starting a
                // new filter subscription.
                FilterViewModel = null;
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    #endregion

    #region AttachableInfo

    /// <summary>
    ///     Gets the attachable info.
    /// </summary>
    public new static AttachableInfo AttachableInfo { get; } = new()
    {
        Title = LocalizationResource.CommonFaxList,
        IconUri = ImageManager.GetIconUri("fax_list.svg"),
        WorkspaceFrameContentType = WorkspaceFrameContentType.FaxList,
        AttachableGroup = AttachableGroup.Telephony,
        AttachableType = AttachableType.Default,
        WorkspaceFrameContentFilterType = typeof(FaxListWorkspaceFrameContentFilter),
        WorkspaceFrameContentInfoType = null,
        DefaultHeight = 6,
        DefaultWidth = 4,
        MinimalHeight = 3,
        MinimalWidth = 2
    };

    #endregion
}
