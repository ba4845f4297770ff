/*
 * Binds the voicemail grid, its selection, the filter panel and the player on activation.
 * Scrolling near the end of the grid loads more entries. The selection is two way: picking a row
 * sets SelectedVoiceListEntry, and a change in the view model selects the matching row. The filter
 * and the player sit in content controls that pick the view for their view model.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Controls;
using ReactiveUI;
using CYTEREN.UI.Helper.Extensions;
using CYTEREN.UI.ViewModels.Widgets.VoiceList;

namespace CYTEREN.UI.Views.Widgets.VoiceList;

/// <summary>
/// The voicemail list widget: its filter panel, the voicemails of the selected folder and the
/// player for the selected one; scrolling to the end loads more entries.
/// </summary>
public partial class VoiceListView
{
    public VoiceListView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel.VoiceList, view => view.DataGridVoiceEntries.ItemsSource)
                .DisposeWith(disposable);

            this.Bind(ViewModel, viewModel => viewModel.SelectedVoiceListEntry, view => view.DataGridVoiceEntries.SelectedItem)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.FilterViewModel, view => view.ContentControlFilter.ViewModel)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.VoicePlayerViewModel, view => view.ContentControlVoicePlayer.ViewModel)
                .DisposeWith(disposable);

            // The scroll viewer is looked up on each activation, and if none is found the null
            // check skips the whole chain, so no loading is wired. Scroll events pass on only
            // after 250 ms without another scroll. They then return to the UI thread, and only
            // events for which IsThumbAtBottom(150) holds invoke LoadEntriesCommand.
            this.DataGridVoiceEntries
                .FindVisualChild<ScrollViewer>()?
                .Events()
                .ScrollChanged
                .Throttle(TimeSpan.FromMilliseconds(250))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Where(e => e.IsThumbAtBottom(150))
                .Select(_ => Unit.Default)
                .InvokeCommand(this, x => x.ViewModel!.LoadEntriesCommand)
                .DisposeWith(disposable);

            // DataContext follows every ViewModel change, for bindings declared in XAML.
            this.WhenAnyValue(x => x.ViewModel)
                .BindTo(this, x => x.DataContext)
                .DisposeWith(disposable);
        });
    }
}
