/*
 * Connects the reject and answer buttons of an incoming-call control to view model commands while
 * the control is active. It also copies the view model into DataContext so that plain XAML
 * bindings see the same object.
 */
using System.Reactive.Disposables;
using System.Windows;
using ReactiveUI;
using CYTEREN.UI.Resources;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions;

namespace CYTEREN.UI.Views.Dialogs.FloatingCallManager.Controls.CallActions;

//  ******************************************************************
/// <summary>
/// Interaction logic for IncomingCallActionView.xaml
/// </summary>
public partial class IncomingCallActionView : ReactiveUserControl<IncomingCallActionViewModel>
{
    //  ******************************************************************
    /// <summary>
    /// Constructor
    /// </summary>
    public IncomingCallActionView()
	{
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            // BindCommand also makes each button's enabled state follow the command's CanExecute.
            this.BindCommand(ViewModel, 
                             viewModel => viewModel.RejectCallCommand, 
                             view => view.ButtonReject)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, 
                             viewModel => viewModel.AnswerCallCommand, 
                             view => view.ButtonAnswer)
				.DisposeWith(disposable);
            // WhenAnyValue emits the current ViewModel immediately and again whenever it is
            // replaced, so DataContext never points to a stale view model.
            this.WhenAnyValue(x => x.ViewModel)
                .BindTo(this, x => x.DataContext)
                .DisposeWith(disposable);
		});
	}
}
