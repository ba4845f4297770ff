/*
 * Connects the hang-up button of an outgoing-call control to the view model's hang-up command,
 * only while the control is active.
 */
using System.Reactive.Disposables;
using System.Windows;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions;

namespace CYTEREN.UI.Views.Dialogs.FloatingCallManager.Controls.CallActions;

//  ******************************************************************
/// <summary>
/// Interaction logic for OutgoingCallActionView.xaml
/// </summary>
public partial class OutgoingCallActionView : ReactiveUserControl<OutgoingCallActionViewModel>
{
    //  ******************************************************************
    /// <summary>
    /// Constructor
    /// </summary>
    public OutgoingCallActionView()
	{
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            // The binding is disposed on deactivation, so an inactive control cannot run the
            // command.
            this.BindCommand(ViewModel,
                             viewModel => viewModel.HangupCallCommand,
                             view => view.ButtonHangup)
				.DisposeWith(disposable);
		});
	}
}
