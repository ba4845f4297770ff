/*
 * Offers two text inputs with a button each: DTMF digits for PlayDtmfCommand and a transfer
 * destination for TransferCallCommand. Both boxes are bound two way, so the view model holds the
 * typed text when a command runs and can reset either field.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;

namespace CYTEREN.UI.Views.Dialogs.FloatingCallManager.Controls.OtherActions;

/// <summary>
/// Interaction logic for ExtrasActionMenuView.xaml
/// </summary>
public partial class ExtrasActionMenuView : ReactiveUserControl<ExtrasActionMenuViewModel>
{
    public ExtrasActionMenuView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.Bind(ViewModel, viewModel => viewModel.DtmfDigits, view => view.TextBoxDtmfDigits.Text)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.PlayDtmfCommand, view => view.ButtonPlayDtmf)
                .DisposeWith(disposable);
            this.Bind(ViewModel, viewModel => viewModel.TransferDestination, view => view.TextBoxTransferDestination.Text)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.TransferCallCommand, view => view.ButtonTransferCall)
                .DisposeWith(disposable);
        });
    }
}
