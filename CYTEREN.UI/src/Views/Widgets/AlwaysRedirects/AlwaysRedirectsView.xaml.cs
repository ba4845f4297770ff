/*
 * Shows the list of redirections and the button that opens the redirect settings dialog, wiring
 * both to the view model only while the view is active.
 */
namespace CYTEREN.UI.Views.Widgets.AlwaysRedirects;

using System.Reactive.Disposables;

using ReactiveUI;

using CYTEREN.UI.ViewModels.Widgets.AlwaysRedirects;

/// <summary>
/// Interaction logic for AlwaysRedirectsView.xaml.
/// </summary>
public partial class AlwaysRedirectsView
{
    public AlwaysRedirectsView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(
                    ViewModel,
                    viewModel => viewModel.Redirections,
                    view => view.ItemsControlRedirections.ItemsSource)
                .DisposeWith(disposable);

            // The button runs the view model's command when clicked and follows the command's
            // ability to execute.
            this.BindCommand(
                    ViewModel,
                    viewModel => viewModel.CommandOpenRedirectSettingsDialog,
                    view => view.ButtonChangeRedirectSettings)
                .DisposeWith(disposable);

            // Copying ViewModel into DataContext on every change lets XAML markup bindings resolve
            // against the same object that the code-behind bindings use.
            this.WhenAnyValue(x => x.ViewModel)
                .BindTo(this, x => x.DataContext)
                .DisposeWith(disposable);
        });
    }
}
