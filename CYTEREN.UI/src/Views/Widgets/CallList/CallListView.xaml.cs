/*
 * Code-behind that wires a call list grid to its view model while the view is active. Entries
 * become the grid's items, and header clicks become a sort direction sent to the filter view
 * model. Scrolling near the bottom runs the command that loads more entries, and new selections
 * are pushed back as the selected entry. Sort state is kept in two fields across header clicks.
 * The mouse and click handlers select rows and set focus themselves.
 */
using System;
using System.ComponentModel;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CYTEREN.UI.Helper.Extensions;
using System.Runtime.Versioning;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Widgets.CallList;
using CYTEREN.UI.ViewModels.Widgets.CallList.Controls;

namespace CYTEREN.UI.Views.Widgets.CallList;

/// <summary>
/// CallListView
/// </summary>
[Bindable(true)]
[SupportedOSPlatform("windows7.0")]
public partial class CallListView
{
    #region Fields

    /// <summary>
    /// A single direction flag shared by every column; each header click flips it.
    /// </summary>
    private bool _isDataGridSortedAscending = false;
    /// <summary>
    /// The column now showing a sort glyph, kept so its glyph can be cleared when another column is
    /// clicked.
    /// </summary>
    private DataGridColumn? _sortedDataGridColumn;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CallListView"/> class.
    /// </summary>
    public CallListView()
    {
        this.InitializeComponent();
        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel.CallListEntries, view => view.DataGridCallEntries.ItemsSource)
                .DisposeWith(disposable);

            // IsAscending intercepts each header click, and only the resulting direction reaches
            // the filter view model; the grid itself never reorders its items.
            this.DataGridCallEntries.Events().Sorting
                .Select(IsAscending)
                .BindTo(
                    this,
                    x => x.ViewModel.FilterViewModel.IsAscending)
                .DisposeWith(disposable);

            // Throttle waits until scrolling has paused for 250 ms and emits the last event on a
            // timer thread, so ObserveOn returns to the UI thread before the scroll position is
            // checked. The null-forgiving operator assumes the grid's ScrollViewer exists once the
            // view is active.
            this.DataGridCallEntries
                .FindVisualChild<ScrollViewer>()!
                .Events()
                .ScrollChanged
                .Throttle(TimeSpan.FromMilliseconds(250))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Where(e => e.IsThumbAtBottom(150))
                .Select(_ => Unit.Default)
                .InvokeCommand(
                    this,
                    x => x.ViewModel.LoadCallListEntriesCommand)
                .DisposeWith(disposable);

            // Events that only deselect add no entry and are dropped, so the selected entry keeps
            // its last value.
            this.DataGridCallEntries.Events().SelectionChanged
                .Select(x => x.AddedItems.FirstOrDefault<CallListEntryViewModel>())
                .WhereNotNull()
                .BindTo(
                    this, 
                    x => x.ViewModel.SelectedCallListEntryViewModel)
                .DisposeWith(disposable);

            this
                .OneWayBind(
                    ViewModel,
                    viewModel => viewModel.FilterViewModel,
                    view => view.ContentControlFilter.ViewModel)
                .DisposeWith(disposable);

            this
                .WhenAnyValue(x => x.ViewModel)
                .BindTo(
                    this,
                    x => x.DataContext)
                .DisposeWith(disposable);
        });
    }

    #endregion

    #region Methods

    private bool IsAscending(DataGridSortingEventArgs e)
    {
        // Marking the event handled stops the DataGrid's built-in sort.
        e.Handled = true;
        if (this._sortedDataGridColumn != null && this._sortedDataGridColumn != e.Column)
        {
            this._sortedDataGridColumn.SortDirection = null;
        }
        this._sortedDataGridColumn = e.Column;
        // Because the flag is shared, clicking column A gives ascending, and clicking column B
        // next gives descending rather than a fresh ascending.
        this._isDataGridSortedAscending = !this._isDataGridSortedAscending;
        this._sortedDataGridColumn.SortDirection = this._isDataGridSortedAscending ? ListSortDirection.Ascending : ListSortDirection.Descending;
        return this._isDataGridSortedAscending;
    }

    private void OnCellMouseDown(object sender, MouseButtonEventArgs e)
    {
        if (sender is not DataGridCell dataGridCell)
        {
            return;
        }

        if (dataGridCell.GetDataGridRow() is DataGridRow dataGridRow)
        {
            dataGridRow.SelectOrDeselectRow();
        }
        
        // The event is handled even when no row is found, so the grid's default click selection
        // never runs for cells.
        e.Handled = true;
    }

    private void OnRowMouseDown(object sender, MouseButtonEventArgs e)
    {
        if (sender is not DataGridRow dataGridRow)
        {
            return;
        }

        dataGridRow.SetFocus();
    }

    private void OnPlayButtonClicked(object sender, RoutedEventArgs e)
    {
        if (sender is not Button button)
        {
            return;
        }

        if (button.GetDataGridRow() is not DataGridRow dataGridRow)
        {
            return;
        }

        dataGridRow.SelectOrDeselectRow(true);        
    }

    #endregion
}
