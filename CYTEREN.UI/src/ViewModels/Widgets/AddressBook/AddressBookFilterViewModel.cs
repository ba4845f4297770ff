using System;
using System.Collections.ObjectModel;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using DynamicData;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Various.Proxies;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.ViewModels.Widgets.Base;

namespace CYTEREN.UI.ViewModels.Widgets.AddressBook;

/// <summary>
/// Defines the address book filter view model.
/// </summary>
public class AddressBookFilterViewModel : ContentFilterViewModel
{
    /// <summary>
    /// Replays the latest filter, so a subscriber that arrives after construction still receives
    /// the current filter at once.
    /// </summary>
    private readonly ISubject<AddressBookFilter> _filterChanged = new ReplaySubject<AddressBookFilter>(1);

    private bool _disposed;
    private readonly IDisposable? _addressBookTagsSubscribe;

    private readonly IDisposable? _filterChangedSubscribe;

    private readonly AddressBookWorkspaceFrameContentFilter _workspaceFrameContentFilter;

    private readonly ReadOnlyObservableCollection<AddressBookTag> _addressBookTags;

    /// <summary>
    /// Gets or sets the selected address book tag.
    /// </summary>
    [Reactive]
    public AddressBookTag? SelectedAddressBookTag { get; set; }

    /// <summary>
    /// Gets or sets the search term.
    /// </summary>
    [Reactive]
    public string? SearchTerm { get; set; }

    /// <summary>
    /// Gets or sets the sort by option.
    /// </summary>
    [Reactive]
    public SortBy SortBy { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the content is expanded.
    /// </summary>
    [Reactive]
    public bool IsExpanded { get; set; }

    /// <summary>
    /// Gets the folder group name.
    /// </summary>
    public string FolderGroupName { get; } = Guid.NewGuid().ToString();

    /// <inheritdoc />
    public override WorkspaceFrameContentFilter WorkspaceFrameContentFilter
    {
        // Writes the current selections back into the shared filter object on every read, so
        // callers always get a snapshot of the live state. A null tag is stored as
        // AddressBookTag.All.
        get
        {
            _workspaceFrameContentFilter.AddressBookTag
                = SelectedAddressBookTag ?? AddressBookTag.All;
            _workspaceFrameContentFilter.SortBy = SortBy;
            _workspaceFrameContentFilter.IsExpanded = IsExpanded;

            return _workspaceFrameContentFilter;
        }
    }

    /// <summary>
    /// Gets an observable that notifies when the filter changes.
    /// </summary>
    public IObservable<AddressBookFilter> FilterChanged => _filterChanged.AsObservable();

    /// <summary>
    /// Gets the address book tags.
    /// </summary>
    public ReadOnlyObservableCollection<AddressBookTag> AddressBookTags => _addressBookTags;

    /// <summary>
    /// Initializes a new instance of the <see cref="AddressBookFilterViewModel"/> class and subscribes to relevant observables for handling address book changes and updates to the address book tags.
    /// </summary>
    /// <param name="workspaceFrameContentFilter">The address book workspace frame content filter.</param>
    /// <param name="addressBookService">The address book service.</param>
    /// <param name="scheduler">The scheduler.</param>
    public AddressBookFilterViewModel(
        AddressBookWorkspaceFrameContentFilter workspaceFrameContentFilter,
        IAddressBookService? addressBookService = null,
        IScheduler? scheduler = null)
    {
        addressBookService ??= Locator.Current.GetService<IAddressBookService>();
        _workspaceFrameContentFilter = workspaceFrameContentFilter;

        // Runs before the change subscription below, so the restored tag and sort order become the
        // values in the first published filter.
        SetFilterOptions(workspaceFrameContentFilter);

        // With no service passed in or registered, the subscription is never made and the tags
        // collection is never bound.
        _addressBookTagsSubscribe = addressBookService?.ConnectTags()
            .Bind(out _addressBookTags)
            .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
            .Subscribe();

        // Fires once at subscription with the restored values, then on every change of tag, search
        // term or sort order. IsExpanded is not part of the filter, so toggling it publishes
        // nothing. The Where passes a null or empty term or one of two or more characters, so a
        // single character is held back until the term grows or is cleared.
        _filterChangedSubscribe = this.WhenAnyValue(
            x => x.SelectedAddressBookTag,
            x => x.SearchTerm,
            x => x.SortBy,
            CreateFilter)
            .Where(x => string.IsNullOrEmpty(x.SearchTerm)
                        || x.SearchTerm.Length >= 2 || x.SearchTerm.Length == 0)
            .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
            .Subscribe(x =>
            {
                _filterChanged.OnNext(x);
            });
    }

    /// <summary>
    /// Sets the filter options based on the workspace frame content filter.
    /// </summary>
    /// <param name="workspaceFrameContentFilter">The address book workspace frame content filter.</param>
    private void SetFilterOptions(AddressBookWorkspaceFrameContentFilter? workspaceFrameContentFilter)
    {
        // A null filter leaves every property at its default.
        if (workspaceFrameContentFilter is null)
        {
            return;
        }

        SelectedAddressBookTag = workspaceFrameContentFilter.AddressBookTag;
        SortBy = workspaceFrameContentFilter.SortBy;
        IsExpanded = workspaceFrameContentFilter.IsExpanded;
    }

    private AddressBookFilter CreateFilter(
        AddressBookTag? addressBookTag,
        string? searchTerm,
        SortBy sortBy)
        => new(addressBookTag, searchTerm, sortBy);

    /// <inheritdoc />
    protected override void Dispose(bool disposing)
    {
        // Guards against disposing the subscriptions twice; the base class is still called every
        // time.
        if (!_disposed)
        {
            if (disposing)
            {
                _addressBookTagsSubscribe?.Dispose();
                _filterChangedSubscribe?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
