/*
 * Wires a data grid of address book entry summaries to its view model while the control is active.
 * It shows the view model's entries, pushes the selected row and the chosen sort order back, loads
 * more entries when the user scrolls near the bottom, and binds a create button and a filter
 * control. Header clicks are turned into sort descriptions, and the last one is kept in a field so
 * the next click can decide the direction. Each binding is disposed when the view deactivates.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using ReactiveUI;
using CYTEREN.Domain.Models.Various.Proxies;
using CYTEREN.UI.Helper.Extensions;
using CYTEREN.UI.Helper.Properties;
using CYTEREN.UI.ViewModels.Widgets.AddressBook;

namespace CYTEREN.UI.Views.Widgets.AddressBook
{
    /// <summary>
    /// Interaktionslogik für AddressBookView.xaml
    /// </summary>
    public partial class AddressBookView : ReactiveUserControl<AddressBookViewModel>
    {
        /// <summary>
        /// Holds the sort last sent to the filter view model. It is null until the first header
        /// click and is compared on every click.
        /// </summary>
        private SortBy _lastSortBy;

        public AddressBookView()
        {
            InitializeComponent();

            this.WhenActivated(disposable =>
            {
                this.OneWayBind(ViewModel,
                                viewModel => viewModel.AddressBookEntrySummaries,
                                view => view.DataGridAddressBookEntrySummaries.ItemsSource)
                    .DisposeWith(disposable);

                DataGridAddressBookEntrySummaries.Events()
                    .SelectionChanged
                    .Select(GetSelectedObject)
                    .BindTo(this,
                            x => x.ViewModel!.SelectedAddressBookEntrySummary)
                    .DisposeWith(disposable);

                DataGridAddressBookEntrySummaries.Events()
                    .Sorting
                    .Select(SortBy)
                    .BindTo(this,
                            x => x.ViewModel!.FilterViewModel.SortBy)
                    .DisposeWith(disposable);

                // Scroll events are throttled to 250 ms and moved to the UI thread before the
                // thumb position is checked. A burst of scrolling near the bottom therefore
                // invokes the load command once per quiet period, not once per event.
                DataGridAddressBookEntrySummaries.FindVisualChild<ScrollViewer>().Events()
                    .ScrollChanged
                    .Throttle(TimeSpan.FromMilliseconds(250))
                    .ObserveOn(RxApp.MainThreadScheduler)
                    .Where(e => e.IsThumbAtBottom(150))
                    .Select(_ => Unit.Default)
                    .InvokeCommand(this,
                                   x => x.ViewModel!.LoadAddressBookEntriesCommand)
                    .DisposeWith(disposable);

                this.BindCommand(ViewModel,
                                 viewModel => viewModel.CreateContactCommand,
                                 view => view.ButtonCreateAddressBookEntry)
                    .DisposeWith(disposable);

                this.OneWayBind(ViewModel,
                                viewModel => viewModel.FilterViewModel,
                                view => view.ContentControlFilter.ViewModel)
                    .DisposeWith(disposable);

                // Setting DataContext to the view model lets plain bindings in the XAML resolve
                // against it too.
                this.WhenAnyValue(x => x.ViewModel)
                    .BindTo(this,
                            x => x.DataContext)
                    .DisposeWith(disposable);
            });
        }

        private object GetSelectedObject(SelectionChangedEventArgs e)
        {
            // Only the first newly added row is used. When the selection is cleared, null is
            // pushed so the view model's selection resets.
            return e.AddedItems.Count > 0
                       ? e.AddedItems[0]!
                       : null!;
        }

        private SortBy SortBy(DataGridSortingEventArgs e)
        {
            // Marking the event handled stops the grid's own sorting. The arrow is set by hand
            // below, and the ordering is left to the filter view model.
            e.Handled = true;
            var column = e.Column;
            var sortByProperty = PropertySortBy.GetProperty(column);
            // Clicking the column that was sorted last flips its direction. Clicking any other
            // column, or the first click, starts it ascending.
            if (Equals(_lastSortBy?.Property, sortByProperty))
            {
                column.SortDirection = _lastSortBy.IsAscending
                                           ? ListSortDirection.Descending
                                           : ListSortDirection.Ascending;
            }
            else
            {
                // Clearing every column's arrow keeps a single sort indicator visible.
                foreach (var otherColumn in DataGridAddressBookEntrySummaries.Columns)
                    otherColumn.SortDirection = null;
                column.SortDirection = ListSortDirection.Ascending;
            }

            // Example: a first click on a column gives ascending. A second click on that column
            // finds its property in _lastSortBy with IsAscending true, so it becomes descending.
            var isAscending = column.SortDirection == ListSortDirection.Ascending;
            _lastSortBy = new SortBy(sortByProperty,
                                     isAscending);
            return _lastSortBy;
        }
    }
}
