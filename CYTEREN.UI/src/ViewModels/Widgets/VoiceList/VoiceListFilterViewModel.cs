/*
 * Keeps a voicemail-list filter panel in step with a saved workspace filter and publishes the
 * current selection as a VoicemailListFilter. The constructor first copies the saved values into
 * the reactive properties. It then builds the group filter list by merging groups from the group
 * service, mailboxes from the voicemail list service and the default entries, and binds that list
 * on the main thread. Any change to folder, time filter, group filter or sort order pushes a new
 * filter into a replay subject. Reading WorkspaceFrameContentFilter writes the current selections
 * back into the shared filter object.
 */
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.ViewModels.Widgets.Base;
using System;
using System.Collections.ObjectModel;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Splat;
using CYTEREN.Domain.Models.Uci.Group;

namespace CYTEREN.UI.ViewModels.Widgets.VoiceList;
public class VoiceListFilterViewModel : ContentFilterViewModel
{
    private readonly VoiceListWorkspaceFrameContentFilter _workspaceFrameContentFilter;
    private readonly ReadOnlyObservableCollection<GroupFilter> _groupFilters;
    /// <summary>
    /// With a replay buffer of one, a subscriber that attaches to FilterChanged after construction
    /// still gets the most recent filter.
    /// </summary>
    private readonly ISubject<VoicemailListFilter> _filterChanged = new ReplaySubject<VoicemailListFilter>(1);

    private readonly IDisposable _groupFiltersSubscribe;
    private readonly IDisposable _filterChangedSubscribe;

    private bool _disposed;

    public VoiceListFilterViewModel(VoiceListWorkspaceFrameContentFilter workspaceFrameContentFilter,
                                    IUciGroupService uciGroupService = null,
                                    IUciVoicemailListService uciVoicemailListService = null,
                                    IScheduler scheduler = null)
    {
        // Services that are not passed in are resolved from the Splat locator, and the scheduler
        // falls back to the ReactiveUI schedulers further down.
        uciVoicemailListService ??= Locator.Current.GetService<IUciVoicemailListService>();
        uciGroupService         ??= Locator.Current.GetService<IUciGroupService>();
        _workspaceFrameContentFilter = workspaceFrameContentFilter;
        // Runs before the WhenAnyValue subscription, so the first emitted filter already carries
        // the saved values instead of defaults.
        SetFilterOptions(workspaceFrameContentFilter);

        // Groups become filters with the flag false and mailboxes with the flag true. The
        // DynamicData bind threshold of 25 makes a change set with more than 25 changes reset the
        // collection instead of applying each change.
        _groupFiltersSubscribe = uciGroupService
                                .Connect()
                                .Transform(this.CreateGroupFilter)
                                .Merge(uciVoicemailListService.MailboxInfos
                                                .AsObservableChangeSet()
                                                .Transform(this.CreateGroupFilter)
                                                .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler))
                                .Merge(GroupFilter.GetDefault().AsObservableChangeSet())
                               .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                               .Bind(out _groupFilters, 25)
                               .Subscribe();

        // WhenAnyValue emits once with the current values and again whenever any of the four
        // changes. IsExpanded is left out, so expanding or collapsing never produces a new filter.
        _filterChangedSubscribe = this.WhenAnyValue(x => x.SelectedFolder, x => x.SelectedTimeFilter, x => x.SelectedGroupFilter, x => x.IsAscending, this.CreateRemoteFilter)
                                      .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
                                      .Subscribe(x => this._filterChanged.OnNext(x));
    }

    #region Properties

    [Reactive]
    public TimeFilter SelectedTimeFilter { get; set; }

    [Reactive]
    public VoicemailFolder SelectedFolder { get; set; }

    [Reactive]
    public GroupFilter SelectedGroupFilter { get; set; }

    [Reactive]
    public bool IsAscending { get; set; }

    [Reactive]
    public bool IsExpanded { get; set; }

    /// <summary>
    /// The getter has a side effect: every read overwrites the five fields of the shared filter
    /// object and returns that same instance.
    /// </summary>
    public override WorkspaceFrameContentFilter WorkspaceFrameContentFilter
    {
        get
        {
            _workspaceFrameContentFilter.TimeFilter = SelectedTimeFilter;
            _workspaceFrameContentFilter.Folder = SelectedFolder;
            _workspaceFrameContentFilter.GroupFilter = SelectedGroupFilter;
            _workspaceFrameContentFilter.IsAscending = IsAscending;
            _workspaceFrameContentFilter.IsExpanded = IsExpanded;
            return _workspaceFrameContentFilter;
        }
    }

    public IObservable<VoicemailListFilter> FilterChanged => _filterChanged.AsObservable();

    public ReadOnlyObservableCollection<GroupFilter> GroupFilters => _groupFilters;

    #endregion

    /// <summary>
    /// A new GUID for each instance, so this value differs between any two of these view models.
    /// </summary>
    public string FolderGroupName { get; } = Guid.NewGuid().ToString();

    #region Dispose
    /// <summary>
    /// The flag makes repeated calls dispose the subscriptions only once, while the base class is
    /// still called each time.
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
    #endregion

    #region Private Methods

    /// <summary>
    /// A null filter leaves every property at its default value.
    /// </summary>
    private void SetFilterOptions(VoiceListWorkspaceFrameContentFilter? workspaceFrameContentFilter)
    {
        if (workspaceFrameContentFilter is null)
        {
            return;
        }

        SelectedTimeFilter = workspaceFrameContentFilter.TimeFilter;
        SelectedFolder = workspaceFrameContentFilter.Folder;
        SelectedGroupFilter = workspaceFrameContentFilter.GroupFilter;
        IsAscending = workspaceFrameContentFilter.IsAscending;
        IsExpanded = workspaceFrameContentFilter.IsExpanded;
    }

    private VoicemailListFilter CreateRemoteFilter(VoicemailFolder folder,
                                                   TimeFilter timeFilter,
                                                   GroupFilter groupFilter,
                                                   bool isAscending)
    {
        return new VoicemailListFilter(folder, timeFilter, groupFilter, isAscending);
    }

    /// <summary>
    /// The third argument is false for groups and true for mailboxes, which is how the merged list
    /// tells the two sources apart.
    /// </summary>
    private GroupFilter CreateGroupFilter(UciGroupSetting uciGroupSetting)
    {
        return new GroupFilter(uciGroupSetting.GroupId, uciGroupSetting.Name, false);
    }

    private GroupFilter CreateGroupFilter(UciMailbox uciMailbox)
    {
        return new GroupFilter(uciMailbox.MailboxId, uciMailbox.MailboxName, true);
    }

    #endregion
}
