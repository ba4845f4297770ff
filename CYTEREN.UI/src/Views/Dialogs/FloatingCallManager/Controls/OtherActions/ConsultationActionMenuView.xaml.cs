/*
 * Builds the consultation menu: SearchTerm bound two way to the search box, FunctionKeys and
 * SearchResults as one-way item lists, and buttons for HoldCallCommand and
 * ConsultationCallCommand. All bindings are disposed on deactivation.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;

namespace CYTEREN.UI.Views.Dialogs.FloatingCallManager.Controls.OtherActions;

/// <summary>
/// Interaction logic for ConsultationActionMenuView.xaml
/// </summary>
public partial class ConsultationActionMenuView : ReactiveUserControl<ConsultationActionMenuViewModel>
{
    public ConsultationActionMenuView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            // Typing updates SearchTerm on each change. The result list changes only through the
            // view model's collections.
            this.Bind(ViewModel, viewModel => viewModel.SearchTerm, view => view.TextBoxSearchTerm.Text)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.FunctionKeys, view => view.ItemsControlFunctionKeys.ItemsSource)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.SearchResults, view => view.ItemsControlSearchResults.ItemsSource)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.HoldCallCommand, view => view.ButtonHoldCall)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.ConsultationCallCommand, view => view.ButtonConsultationCall)
                .DisposeWith(disposable);
        });
    }
}
