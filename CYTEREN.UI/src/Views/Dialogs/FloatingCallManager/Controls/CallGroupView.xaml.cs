/*
 * Shows one group of calls: a state icon and text, the participants as an item list, and the
 * available group actions as a selectable list. Beneath the list, ContentControlActionMenu shows
 * whatever CallGroupActionMenuViewModel holds. Every binding lives from activation to
 * deactivation.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls;

namespace CYTEREN.UI.Views.Dialogs.FloatingCallManager.Controls;

/// <summary>
/// Interaction logic for CallGroupView.xaml
/// </summary>
public partial class CallGroupView : ReactiveUserControl<CallGroupViewModel>
{
    public CallGroupView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel.CallStateImage, view => view.ImageCallState.Source)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.CallStateText, view => view.TextBlockCallState.Text)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.CallParticipantViewModels, view => view.ItemsControlCallParticipants.ItemsSource)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.CallGroupActionViewModels, view => view.ListBoxCallGroupActions.ItemsSource)
                .DisposeWith(disposable);
            // This is the only two-way binding here. Clicking an entry sets the view model's
            // selection, and a selection set in code highlights the entry.
            this.Bind(ViewModel, viewModel => viewModel.SelectedCallGroupActionViewModel, view => view.ListBoxCallGroupActions.SelectedItem)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.CallGroupActionMenuViewModel, view => view.ContentControlActionMenu.ViewModel)
                .DisposeWith(disposable);
        });
    }
}
