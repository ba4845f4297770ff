/*
 * Shows one queue call on activation: name, number, elapsed period, and a grab button that runs
 * the grab command. The button is hidden once the call is connected. Its text comes from the
 * localization resources at construction, outside the activation block, so it is set only once.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.Localization;
using CYTEREN.UI.ViewModels.Widgets.Queue.Controls;

namespace CYTEREN.UI.Views.Widgets.Queue.Controls
{
    /// <summary>
    /// One queue call: caller, waiting or talking time, and a button that takes the call; the
    /// button is hidden once the call is connected.
    /// </summary>
    public partial class QueueCallView
    {
        public QueueCallView ()
        {
            InitializeComponent ();
            ButtonGrabCall.Content = LocalizationResource.CommonGrabCall;
            this.WhenActivated (disposable =>
            {
                this.OneWayBind (ViewModel, viewModel => viewModel.Name, view => view.TextBlockName.Text).DisposeWith (disposable);
                this.OneWayBind (ViewModel, viewModel => viewModel.Number, view => view.TextBlockNumber.Text).DisposeWith (disposable);
                // Shows two-digit hours, minutes and seconds with escaped colons, e.g. 00:01:05.
                this.OneWayBind (ViewModel, viewModel => viewModel.Period, view => view.TextBlockPeriod.Text, period => period.ToString (@"hh\:mm\:ss")).DisposeWith (disposable);
                // Connected calls hide the button; any call not yet connected shows it.
                this.OneWayBind (ViewModel, viewModel => viewModel.IsConnected, view => view.ButtonGrabCall.Visibility, isConnected => isConnected ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible).DisposeWith (disposable);
                this.BindCommand (ViewModel, viewModel => viewModel.CommandGrabCall, view => view.ButtonGrabCall).DisposeWith (disposable);
            });
        }
    }
}
