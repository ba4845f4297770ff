/*
 * Connects a call notification's view model to its controls: two buttons run the place-call and
 * remove-notification commands, and a text block shows the notification time. All bindings are
 * released with the activation disposable when the control deactivates.
 */
using System.Reactive.Disposables;
using System.Windows.Controls;
using ReactiveUI;
using CYTEREN.UI.ViewModels.FocusArea.Controls;
using CYTEREN.UI.Views.FocusArea;
using CYTEREN.Utils;

namespace CYTEREN.UI.Views.FocusArea.Controls;

public partial class CallNotificationView : ReactiveUserControl<CallNotificationViewModel>
{
    public CallNotificationView()
    {
        InitializeComponent();
        
        this.WhenActivated(disposable =>
        {
            this.BindCommand(this.ViewModel,
                viewModel => viewModel.CommandPlaceCall,
                view => view.ButtonPlaceCall).DisposeWith(disposable);
            
            this.BindCommand(this.ViewModel,
                viewModel => viewModel.CommandRemoveNotification,
                view => view.ButtonRemoveNotification).DisposeWith(disposable);
            
            // ToShortTimeString uses the current culture's short time pattern and drops the date,
            // giving for example 14:05 or 2:05 PM.
            this.OneWayBind(this.ViewModel,
                viewModel => viewModel!.Timestamp,
                view => view.TextBlockTime.Text,
                timestamp => timestamp.ToShortTimeString())
                .DisposeWith(disposable);
        });
    }
}
