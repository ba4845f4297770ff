/*
 * Shows one settings category tab: while active, the view model's icon URI, title and description
 * are bound one way to the SVG image, the title text and the description text.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Overview.Controls;

namespace CYTEREN.UI.Views.Dialogs.Settings.Overview.Controls;

/// <summary>
/// Interaction logic for SettingsOverviewTabView.xaml
/// </summary>
public partial class SettingsOverviewTabView : ReactiveUserControl<SettingsOverviewTabViewModel>
{
    public SettingsOverviewTabView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            // One-way only: the tab never writes back, but a change in the view model updates the
            // icon.
            this.OneWayBind(ViewModel, viewModel => viewModel.ImageUri, view => view.SvgImageIcon.UriSource)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.Title, view => view.TextBlockTitle.Text)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.Description, view => view.TextBlockDescription.Text)
                .DisposeWith(disposable);
        });
    }
}
