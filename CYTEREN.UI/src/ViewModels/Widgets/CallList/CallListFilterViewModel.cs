/*
 * Holds the call list's filter choices (folder, period, group, sort direction) and the panel's
 * expanded state, seeded from a workspace frame filter object and written back into that same
 * object whenever WorkspaceFrameContentFilter is read. The group choices come from the group
 * service's live change set: each group becomes a GroupFilter and is merged with the entries of
 * GroupFilter.GetDefault(). Any change to folder, period, group or sort direction builds a new
 * CallListFilter and pushes it through a one-slot replay subject, which FilterChanged exposes.
 * Dispose ends both subscriptions.
 */
using System;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using DynamicData;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Uci.Group;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.ViewModels.Widgets.Base;

namespace CYTEREN.UI.ViewModels.Widgets.CallList;

#nullable enable

public class CallListFilterViewModel : ContentFilterViewModel
{
    /// <summary>
    /// Replays only the latest filter, so a subscriber that attaches to FilterChanged after a
    /// selection was made still receives the current filter at once.
    /// </summary>
    private readonly System.Reactive.Subjects.ISubject<CallListFilter> _filterChanged = new ReplaySubject<CallListFilter>(1);
    private readonly System.Collections.ObjectModel.ReadOnlyObservableCollection<GroupFilter> _groupFilters;
    private readonly System.IDisposable _groupFiltersSubscribe;
    private readonly System.IDisposable _filterChangedSubscribe;

    private readonly CallListWorkspaceFrameContentFilter _workspaceFrameContentFilter;
    private bool _disposed;

    [Reactive]
    public TimeFilter? SelectedTimeFilter { get; set; }

    [Reactive]
    public CallFolder? SelectedFolder { get; set; }

    [Reactive]
    public GroupFilter? SelectedGroupFilter { get; set; }

    [Reactive]
    public bool IsAscending { get; set; }

    [Reactive]
    public bool IsExpanded { get; set; }

    /// <summary>
    /// The folders and periods the filter offers, each value once: the enums' alias members make
    /// Enum.GetValues list some values twice.
    /// </summary>
    public CallFolder[] Folders { get; } = Enum.GetValues<CallFolder>().Distinct().ToArray();

    public TimeFilter[] TimeFilters { get; } = Enum.GetValues<TimeFilter>().Distinct().ToArray();

    public CallListFilterViewModel(CallListWorkspaceFrameContentFilter workspaceFrameContentFilter, IUciGroupService? uciGroupService = null, IScheduler? scheduler = null)
    {
        // Falls back to the Splat locator when no service is injected; the null-forgiving use
        // below assumes a registration exists.
        uciGroupService ??= Splat.Locator.Current.GetService<IUciGroupService>();

        _workspaceFrameContentFilter = workspaceFrameContentFilter;

        // Runs before the WhenAnyValue subscription, so the first filter emitted already carries
        // the restored selections rather than defaults.
        SetFilterOptions(workspaceFrameContentFilter);

        IObservable<IChangeSet<GroupFilter>> addGroupsBefore = GroupFilter.GetDefault().AsObservableChangeSet();
        // Each group setting is turned into a GroupFilter with its id, its name and false, then
        // merged with the default entries. Binding happens on the main-thread scheduler because
        // the bound collection is the one the view shows.
        _groupFiltersSubscribe = uciGroupService!.Connect().Transform(CreateGroupFilter).Merge(addGroupsBefore)
            .ObserveOn(scheduler ?? ReactiveUI.RxApp.MainThreadScheduler).Bind(out _groupFilters).Subscribe();
        // IsExpanded is left out of the combined values, so expanding or collapsing the panel
        // emits no new filter and causes no reload.
        _filterChangedSubscribe = this.WhenAnyValue<CallListFilterViewModel, CallListFilter, CallFolder?, TimeFilter?, GroupFilter?, bool>(x => x.SelectedFolder, x => x.SelectedTimeFilter, x => x.SelectedGroupFilter, x => x.IsAscending, CreateFilter)
            .ObserveOn(scheduler ?? ReactiveUI.RxApp.TaskpoolScheduler).Subscribe(x => _filterChanged.OnNext(x));
    }

    private void SetFilterOptions(CallListWorkspaceFrameContentFilter workspaceFrameContentFilter)
    {
        // With no source object every selection keeps its default value.
        if (workspaceFrameContentFilter == null)
            return;

        SelectedTimeFilter = workspaceFrameContentFilter.TimeFilter;
        SelectedFolder = workspaceFrameContentFilter.Folder;
        SelectedGroupFilter = workspaceFrameContentFilter.GroupFilter;
        IsAscending = workspaceFrameContentFilter.IsAscending;
        IsExpanded = workspaceFrameContentFilter.IsExpanded;
    }

    private CallListFilter CreateFilter(CallFolder? callFolder, TimeFilter? timeFilter, GroupFilter? groupFilter, bool isAscending) => new(callFolder, timeFilter, groupFilter, isAscending);

    private GroupFilter CreateGroupFilter(UciGroupSetting uciGroupSetting) => new(uciGroupSetting.GroupId, uciGroupSetting.Name, false);

    /// <summary>
    /// Each read copies the current selections into the instance given to the constructor and
    /// returns that same instance. A null folder or period keeps the previously stored value, while
    /// a null group is copied as null.
    /// </summary>
    public override WorkspaceFrameContentFilter WorkspaceFrameContentFilter
    {
        get
        {
            _workspaceFrameContentFilter.TimeFilter = SelectedTimeFilter ?? _workspaceFrameContentFilter.TimeFilter;
            _workspaceFrameContentFilter.Folder = SelectedFolder ?? _workspaceFrameContentFilter.Folder;
            _workspaceFrameContentFilter.GroupFilter = SelectedGroupFilter;
            _workspaceFrameContentFilter.IsAscending = IsAscending;
            _workspaceFrameContentFilter.IsExpanded = IsExpanded;
            return _workspaceFrameContentFilter;
        }
    }

    public IObservable<CallListFilter> FilterChanged => _filterChanged.AsObservable();
    public System.Collections.ObjectModel.ReadOnlyObservableCollection<GroupFilter> GroupFilters => _groupFilters;

    /// <summary>
    /// The _disposed flag makes a second call skip the subscription disposal, but the base class is
    /// still called every time.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                _groupFiltersSubscribe?.Dispose();
                _filterChangedSubscribe?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
