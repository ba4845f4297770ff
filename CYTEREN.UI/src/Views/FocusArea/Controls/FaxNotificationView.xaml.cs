/*
 * Binds a fax notification card to its view model while active: the title and time are shown one
 * way, and the two buttons run the show-fax and remove-notification commands.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.FocusArea.Controls;

namespace CYTEREN.UI.Views.FocusArea.Controls;

/// <summary>
/// Received-fax card: sender, time, open the fax, remove the card.
/// </summary>
public partial class FaxNotificationView : ReactiveUserControl<FaxNotificationViewModel>
{
    public FaxNotificationView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel.Title, view => view.TextBlockTitle.Text)
                .DisposeWith(disposable);

            // ToShortTimeString formats the timestamp with the current culture's short time
            // pattern and leaves out the date.
            this.OneWayBind(ViewModel, viewModel => viewModel.Timestamp, view => view.TextBlockTime.Text,
                    timestamp => timestamp.ToShortTimeString())
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel.CommandShowFax, view => view.ButtonShowFax)
                .DisposeWith(disposable);

            // Removing the card is left to the view model.
            this.BindCommand(ViewModel, viewModel => viewModel.CommandRemoveNotification, view => view.ButtonRemoveNotification)
                .DisposeWith(disposable);
        });
    }
}
