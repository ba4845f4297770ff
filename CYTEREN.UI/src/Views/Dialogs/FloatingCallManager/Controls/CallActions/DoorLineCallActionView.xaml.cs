/*
 * Wires the open-door and hang-up buttons to CommandOpenDoor and CommandHangup of
 * DoorLineCallActionViewModel. The bindings are made on activation and disposed on deactivation,
 * so they never outlive the active view.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions;

namespace CYTEREN.UI.Views.Dialogs.FloatingCallManager.Controls.CallActions;

/// <summary>
/// Interaction logic for DoorLineCallActionView.xaml
/// </summary>
public partial class DoorLineCallActionView : ReactiveUserControl<DoorLineCallActionViewModel>
{
    public DoorLineCallActionView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.BindCommand(ViewModel, viewModel => viewModel.CommandOpenDoor, view => view.ButtonOpenDoor)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.CommandHangup, view => view.ButtonHangup)
                .DisposeWith(disposable);
        });
    }
}
