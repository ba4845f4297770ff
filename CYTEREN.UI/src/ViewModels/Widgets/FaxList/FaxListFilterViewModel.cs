/*
 * Keeps the fax-list filter choices in reactive properties and publishes them as a combined filter
 * whenever one changes. The constructor first copies saved values from the given workspace filter
 * into the properties. It then binds the group options (service groups plus default entries) into
 * a read-only collection on the UI scheduler, and pushes each folder, time, group and sort
 * combination through a replay subject. The WorkspaceFrameContentFilter getter writes the current
 * values back into that same workspace filter object. Dispose ends both subscriptions.
 */
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.ViewModels.Widgets.Base;
using System;
using System.Collections.ObjectModel;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows;

namespace CYTEREN.UI.ViewModels.Widgets.FaxList
{
    /// <summary>
    /// Provides a ViewModel for filtering a fax list.
    /// </summary>
    public class FaxListFilterViewModel : ContentFilterViewModel
    {
        /// <summary>
        /// Replays only the most recent filter, so a late subscriber to FilterChanged gets the
        /// current filter at once instead of waiting for the next change.
        /// </summary>
        private readonly ISubject<FaxListFilter> _filterChanged = new ReplaySubject<FaxListFilter>(1);
        private bool _disposed;
        private readonly IDisposable _groupFiltersSubscribe;
        private readonly IDisposable _filterChangedSubscribe;
        private readonly FaxListWorkspaceFrameContentFilter _workspaceFrameContentFilter;

        [Reactive]
        public TimeFilter SelectedTimeFilter { get; set; }

        [Reactive]
        public FaxFolder SelectedFolder { get; set; }

        [Reactive]
        public GroupFilter SelectedGroupFilter { get; set; }

        [Reactive]
        public bool IsAscending { get; set; }

        [Reactive]
        public bool IsExpanded { get; set; }

        public override WorkspaceFrameContentFilter WorkspaceFrameContentFilter
        {
            // Copies every property, including IsExpanded, into the instance passed to the
            // constructor and returns that same instance rather than a new one.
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

        public IObservable<FaxListFilter> FilterChanged => _filterChanged.AsObservable();

        private readonly ReadOnlyObservableCollection<GroupFilter> _groupFilters;
        public ReadOnlyObservableCollection<GroupFilter> GroupFilters => _groupFilters;

        /// <summary>
        /// A new GUID per instance gives each view model its own name, so two filter widgets never
        /// share one.
        /// </summary>
        public string FolderGroupName { get; } = Guid.NewGuid().ToString();

        public FaxListFilterViewModel(
            FaxListWorkspaceFrameContentFilter workspaceFrameContentFilter,
            IUciGroupService uciGroupService = null,
            IScheduler scheduler = null)
        {
            uciGroupService ??= Locator.Current.GetService<IUciGroupService>();

            _workspaceFrameContentFilter = workspaceFrameContentFilter;

            // Must run before the WhenAnyValue subscription below. WhenAnyValue emits the current
            // values on subscribe, so the first published filter already holds the saved options.
            SetFilterOptions(workspaceFrameContentFilter);

            // Service groups are merged with the default entries. Bind rebuilds the collection
            // with a reset when a change set holds more than 25 changes, instead of applying them
            // one by one.
            _groupFiltersSubscribe = uciGroupService.Connect()
                .Transform(CreateGroupFilter)
                .Merge(GroupFilter.GetDefault().AsObservableChangeSet())
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .Bind(out _groupFilters, 25)
                .Subscribe();

            // IsExpanded is left out, so expanding or collapsing the widget never publishes a new
            // filter.
            _filterChangedSubscribe = this
                .WhenAnyValue(
                    x => x.SelectedFolder,
                    x => x.SelectedTimeFilter,
                    x => x.SelectedGroupFilter,
                    x => x.IsAscending,
                    CreateFilter)
                .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
                .Subscribe(x => _filterChanged.OnNext(x));
        }

        private void SetFilterOptions(FaxListWorkspaceFrameContentFilter workspaceFrameContentFilter)
        {
            // A null argument means no saved state, and the properties keep their default values.
            if (workspaceFrameContentFilter == null)
            {
                return;
            }

            SelectedTimeFilter = workspaceFrameContentFilter.TimeFilter;
            SelectedFolder = workspaceFrameContentFilter.Folder;
            SelectedGroupFilter = workspaceFrameContentFilter.GroupFilter;
            IsAscending = workspaceFrameContentFilter.IsAscending;
            IsExpanded = workspaceFrameContentFilter.IsExpanded;
        }

        private FaxListFilter CreateFilter(FaxFolder folder, TimeFilter timeFilter, GroupFilter groupFilter, bool isAscending)
        {
            return new FaxListFilter(folder, timeFilter, groupFilter, isAscending);
        }

        private GroupFilter CreateGroupFilter(Domain.Models.Uci.Group.UciGroupSetting uciGroupSetting)
        {
            // Maps a group setting to an option using only its GroupId and Name.
            return new GroupFilter(uciGroupSetting.GroupId, uciGroupSetting.Name, false);
        }

        protected override void Dispose(bool disposing)
        {
            // The flag stops the subscriptions from being released twice on repeated calls. The
            // base Dispose is still called each time.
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
}
