/*
 * Builds the conference menu: a search box bound two way to SearchTerm, FunctionKeys and
 * SearchResults as item lists, and four buttons for starting, joining and leaving a conference and
 * for a consultation call. The lists are bound one way, so they show whatever the view model
 * produces for the current term; the view does no filtering itself.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;

namespace CYTEREN.UI.Views.Dialogs.FloatingCallManager.Controls.OtherActions;

/// <summary>
/// Interaction logic for ConferenceActionMenuView.xaml
/// </summary>
public partial class ConferenceActionMenuView : ReactiveUserControl<ConferenceActionMenuViewModel>
{
    public ConferenceActionMenuView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            // Two way: each edit of the box reaches SearchTerm, and a term set by the view model
            // shows in the box.
            this.Bind(ViewModel, viewModel => viewModel.SearchTerm, view => view.TextBoxSearchTerm.Text)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.FunctionKeys, view => view.ItemsControlFunctionKeys.ItemsSource)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.SearchResults, view => view.ItemsControlSearchResults.ItemsSource)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.StartConferenceCommand, view => view.ButtonStartConference)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.JoinConferenceCommand, view => view.ButtonJoinConference)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.LeaveConferenceCommand, view => view.ButtonLeaveConference)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.ConsultationCallCommand, view => view.ButtonConsultationCall)
                .DisposeWith(disposable);
        });
    }
}
