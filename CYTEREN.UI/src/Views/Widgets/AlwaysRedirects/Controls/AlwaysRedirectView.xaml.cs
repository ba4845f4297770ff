/*
 * Displays one redirection row with a check box, a group icon, the source and the friendly
 * destination. The check box does not toggle itself: a left click is swallowed and turned into the
 * view model's toggle command, and the check mark is then redrawn only from the view model's
 * IsEnabled through a one-way binding. Because of this, the displayed state cannot differ from the
 * view model even if the command refuses the toggle.
 */
namespace CYTEREN.UI.Views.Widgets.AlwaysRedirects.Controls;

using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Input;

using ReactiveUI;

using CYTEREN.UI.ViewModels.Widgets.AlwaysRedirects.Controls;

/// <summary>
/// Interaction logic for AlwaysRedirectView.xaml.
/// </summary>
public partial class AlwaysRedirectView
{
    public AlwaysRedirectView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            // PreviewMouseDown fires before the check box handles the click, so the press can be
            // intercepted there; right and middle presses pass through unchanged.
            this.CheckBoxRedirection
                .Events().PreviewMouseDown
                .Where(e => e.ChangedButton == MouseButton.Left)
                .Select(e =>
                {
                    // Marking the event handled stops the check box's built-in toggle.
                    e.Handled = true;
                    return Unit.Default;
                })
                .InvokeCommand(ViewModel, x => x.ToggleRedirectionCommand)
                .DisposeWith(disposable);

            this.OneWayBind(
                    ViewModel,
                    viewModel => viewModel.IsEnabled,
                    view => view.CheckBoxRedirection.IsChecked)
                .DisposeWith(disposable);

            // The converter turns the boolean into a Visibility value, so the group icon is hidden
            // when IsGroupRedirect is false.
            this.OneWayBind(
                    ViewModel,
                    viewModel => viewModel.IsGroupRedirect,
                    view => view.ImageGroupRedirect.Visibility,
                    vmToViewConverterOverride: new BooleanToVisibilityTypeConverter())
                .DisposeWith(disposable);

            this.OneWayBind(
                    ViewModel,
                    viewModel => viewModel.Source,
                    view => view.TextBlockSource.Text)
                .DisposeWith(disposable);

            this.OneWayBind(
                    ViewModel,
                    viewModel => viewModel.FriendlyDestination,
                    view => view.TextBlockDestination.Text)
                .DisposeWith(disposable);

            this.WhenAnyValue(x => x.ViewModel)
                .BindTo(this, x => x.DataContext)
                .DisposeWith(disposable);
        });
    }
}
