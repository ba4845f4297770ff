/*
 * Holds the chat search term and search mode and publishes them as ChatFilter values through
 * FilterChanged. Changes to either property are combined into a filter, but only a filter with an
 * empty term goes out on its own, on the given scheduler or else the task pool. A non-empty term
 * is published only when CommandStartSearch runs, and then synchronously on the caller's thread.
 * The expanded state is read from the workspace filter at construction and written back to it
 * whenever WorkspaceFrameContentFilter is read.
 */
using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.UI.Models.Chat;
using CYTEREN.UI.Models.Filter;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Widgets.Base;

namespace CYTEREN.UI.ViewModels.Widgets.Chat;

public class ChatFilterViewModel : ContentFilterViewModel
{
    private bool _disposed;
    private readonly IDisposable _filterChangedSubscribe;
    private readonly ChatWorkspaceFrameContentFilter _workspaceFrameContentFilter;
    [Reactive] public string? SearchTerm { get; set; }
    [Reactive] public ChatSearchMode ChatSearchMode { get; set; }
    [Reactive] public bool IsExpanded { get; set; }
    public override WorkspaceFrameContentFilter WorkspaceFrameContentFilter
    {
        get
        {
            // Copies the current expansion state into the stored filter on every read, so the
            // caller gets the live value instead of the one taken at construction.
            _workspaceFrameContentFilter.IsExpanded = IsExpanded;

            return _workspaceFrameContentFilter;
        }
    }

    /// <summary>
    /// Replays only the most recent filter, so a subscriber that attaches later immediately
    /// receives the current one.
    /// </summary>
    private readonly ISubject<ChatFilter> _filterChanged = new ReplaySubject<ChatFilter>(1);

    public IObservable<ChatFilter> FilterChanged => _filterChanged.AsObservable();

    public ReactiveCommand<Unit, Unit> CommandStartSearch { get; }

    public ChatFilterViewModel(ChatWorkspaceFrameContentFilter workspaceFrameContentFilter, IScheduler? scheduler = null)
    {
        _workspaceFrameContentFilter = workspaceFrameContentFilter;
        SetFilterOptions(workspaceFrameContentFilter);
        
        // WhenAnyValue also fires once at subscription with the initial values, so a filter with a
        // null term is published right after construction; clearing the term later publishes the
        // unfiltered state again without the command.
        _filterChangedSubscribe = this.WhenAnyValue(x => x.SearchTerm, x => x.ChatSearchMode, CreateFilter)
            .Where(chatFilter => string.IsNullOrEmpty(chatFilter.SearchTerm))
            .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
            .Subscribe(chatFilter => { _filterChanged.OnNext(chatFilter); });

        CommandStartSearch = ReactiveCommand.Create(() =>
        {
            _filterChanged.OnNext(CreateFilter(SearchTerm, ChatSearchMode));
        });
    }

    private void SetFilterOptions(ChatWorkspaceFrameContentFilter workspaceFrameContentFilter)
    {
        if (workspaceFrameContentFilter is null)
        {
            return;
        }
        
        IsExpanded = workspaceFrameContentFilter.IsExpanded;
    }

    private ChatFilter CreateFilter(string? searchTerm, ChatSearchMode chatSearchMode) => new(searchTerm, chatSearchMode);

    #region IDispose

    protected override void Dispose(bool disposing)
    {
        // The flag makes the subscription and command disposal happen at most once, while
        // base.Dispose still runs on every call.
        if (!_disposed)
        {
            if (disposing)
            {
                _filterChangedSubscribe?.Dispose();
                CommandStartSearch?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    #endregion
}
