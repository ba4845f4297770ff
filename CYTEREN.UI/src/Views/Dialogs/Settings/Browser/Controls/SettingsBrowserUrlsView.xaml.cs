/*
 * Wires the URL list to its view model while the view is active: the add button runs
 * AddWebViewCommand, the items control shows the view model's WebViews, and the view model becomes
 * the DataContext for the item templates.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Browser.Controls;

namespace CYTEREN.UI.Views.Dialogs.Settings.Browser.Controls;

public partial class SettingsBrowserUrlsView
{
    public SettingsBrowserUrlsView()
    {
        InitializeComponent();

        // The bindings are made on each activation and disposed on deactivation, so a reused view
        // binds again to its current view model.
        this.WhenActivated(disposable =>
        {
            this.BindCommand(
                    ViewModel,
                    viewModel => viewModel.AddWebViewCommand,
                    view => view.ButtonAddUrl)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel,
                    viewModel => viewModel.WebViews,
                    view => view.ItemsControlUrls.ItemsSource)
                .DisposeWith(disposable);

            // The item template's edit and delete buttons bind to the view model through the
            // DataContext.
            this.WhenAnyValue(x => x.ViewModel)
                .BindTo(this, x => x.DataContext)
                .DisposeWith(disposable);
        });
    }
}
