/*
 * Wires the join-conference and hang-up-conference buttons to the two commands of
 * ConferenceInactiveCallActionViewModel. The bindings exist only between activation and
 * deactivation. Each button is enabled as far as its command's CanExecute allows.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions;

namespace CYTEREN.UI.Views.Dialogs.FloatingCallManager.Controls.CallActions;

/// <summary>
/// Interaction logic for ConferenceInactiveCallActionView.xaml
/// </summary>
public partial class ConferenceInactiveCallActionView : ReactiveUserControl<ConferenceInactiveCallActionViewModel>
{
    public ConferenceInactiveCallActionView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.BindCommand(ViewModel, viewModel => viewModel.CommandJoinConference, view => view.ButtonJoinConference)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.CommandHangupConferenceCall, view => view.ButtonHangupConference)
                .DisposeWith(disposable);
        });
    }
}
