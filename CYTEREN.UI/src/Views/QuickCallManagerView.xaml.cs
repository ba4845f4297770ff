/*
 * Provides compact call controls: a toggle that appears only during an active call and opens or
 * closes the floating call manager, buttons for hanging up and muting the microphone, and a
 * running call duration. Bindings live only while the control is activated. The DataContext is
 * also kept equal to the view model so that XAML bindings can resolve against it.
 */
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Controls.Primitives;
using ReactiveUI;
using CYTEREN.UI.ViewModels;

namespace CYTEREN.UI.Views;

public partial class QuickCallManagerView : ReactiveUserControl<QuickCallManagerViewModel>
{
    public QuickCallManagerView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(
                ViewModel,
                viewModel => viewModel.IsCallActive,
                view => view.ToggleButtonShowCalls.Visibility,
                isCallActive => isCallActive ? Visibility.Visible : Visibility.Collapsed)
                .DisposeWith(disposable);

            // This is a two-way binding, so clicking the toggle updates
            // IsFloatingCallManagerVisible and changes in the view model move the toggle.
            this.Bind(
                    ViewModel,
                    viewModel => viewModel.IsFloatingCallManagerVisible,
                    view => view.ToggleButtonShowCalls.IsChecked)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel.CommandHangupCall, view => view.ButtonHangupCall)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel.CommandToggleMuteMicrophone, view => view.ButtonToggleMuteMicrophone)
                .DisposeWith(disposable);

            // The colons are escaped because TimeSpan custom formats treat them as literals only
            // when escaped; 1 h 5 min 9 s shows as 01:05:09.
            this.OneWayBind(ViewModel, viewModel => viewModel.CallDuration, view => view.TextBlockCallDuration.Text,
                    callDuration => callDuration.ToString(@"hh\:mm\:ss"))
                .DisposeWith(disposable);

            // DataContext follows ViewModel, including later replacements, so any markup {Binding}
            // expressions resolve against the current view model.
            this.WhenAnyValue(x => x.ViewModel)
                .BindTo(this, x => x.DataContext).
                DisposeWith(disposable);
        });
    }
}
