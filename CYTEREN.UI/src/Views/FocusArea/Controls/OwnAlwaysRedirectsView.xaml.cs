/*
 * Code-behind for a ReactiveUI user control that, while active, wires two buttons to view-model
 * commands, shows a view-model text as the toggle button's caption and fills a list box with the
 * view model's redirections.
 */
using System.Reactive.Disposables;
using System.Windows.Controls;

using ReactiveUI;

using CYTEREN.UI.ViewModels.FocusArea.Controls;

namespace CYTEREN.UI.Views.FocusArea.Controls;

public partial class OwnAlwaysRedirectsView : ReactiveUserControl<OwnAlwaysRedirectsViewModel>
{
    public OwnAlwaysRedirectsView()
    {
        this.InitializeComponent();

        // The bindings are made on each activation and added to the activation's disposable, so
        // they are torn down when the control deactivates and are not stacked up across repeated
        // activations.
        this.WhenActivated(disposable =>
        {
            this.BindCommand(this.ViewModel, viewModel => viewModel.CommandOpenRedirectSettingsDialog, view => view.ButtonOpenRedirectSettingsDialog)
                .DisposeWith(disposable);

            this.BindCommand(this.ViewModel, viewModel => viewModel.CommandToggleRedirections, view => view.ButtonToggleRedirections)
                .DisposeWith(disposable);

            this.OneWayBind(this.ViewModel, viewModel => viewModel.ToggleRedirectionsDescription, view => view.ButtonToggleRedirections.Content)
                .DisposeWith(disposable);

            this.OneWayBind(this.ViewModel, viewModel => viewModel.OwnAlwaysRedirections, view => view.ListBoxRedirections.ItemsSource)
                .DisposeWith(disposable);
        });
    }
}
