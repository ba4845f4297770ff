/*
 * Connects a door-camera settings control to its view model while the view is active. The add
 * button runs the add command, and the items control shows the WebViews collection. DataContext
 * follows the ViewModel property so that plain XAML bindings in the item templates can reach it.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Browser.Controls;

namespace CYTEREN.UI.Views.Dialogs.Settings.Browser.Controls;

public partial class SettingsBrowserDoorCamerasView
{
    public SettingsBrowserDoorCamerasView()
    {
        InitializeComponent();

        // Each binding is registered with the activation disposable, so deactivation removes it
        // and the next activation creates it again.
        this.WhenActivated(disposable =>
        {
            this.BindCommand(
                    ViewModel,
                    viewModel => viewModel.AddWebViewCommand,
                    view => view.ButtonAddDoorCamera)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel,
                    viewModel => viewModel.WebViews,
                    view => view.ItemsControlDoorCameras.ItemsSource)
                .DisposeWith(disposable);

            // Setze den DataContext der View auf das ViewModel.
            this.WhenAnyValue(x => x.ViewModel)
                .BindTo(this, x => x.DataContext)
                .DisposeWith(disposable);
        });
    }
}
