using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Controls;
using ReactiveUI;
using CYTEREN.UI.Helper.Extensions;
using CYTEREN.UI.ViewModels.Widgets.FaxList;

namespace CYTEREN.UI.Views.Widgets.FaxList;

/// <summary>
/// The fax list widget: its filter panel and the faxes of the selected folder (a double click opens one); scrolling to the
/// end loads more entries.
/// </summary>
public partial class FaxListView
{
    public FaxListView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel.FaxList, view => view.DataGridFaxEntries.ItemsSource)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.FilterViewModel, view => view.ContentControlFilter.ViewModel)
                .DisposeWith(disposable);

            // The scroll viewer exists only once the template is applied, which is why this runs
            // on activation.
            this.DataGridFaxEntries
                .FindVisualChild<ScrollViewer>()?
                .Events()
                .ScrollChanged
                .Throttle(TimeSpan.FromMilliseconds(250))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Where(e => e.IsThumbAtBottom(150))
                .Select(_ => Unit.Default)
                .InvokeCommand(this, x => x.ViewModel!.LoadEntriesCommand)
                .DisposeWith(disposable);

            this.WhenAnyValue(x => x.ViewModel)
                .BindTo(this, x => x.DataContext)
                .DisposeWith(disposable);
        });
    }
}
