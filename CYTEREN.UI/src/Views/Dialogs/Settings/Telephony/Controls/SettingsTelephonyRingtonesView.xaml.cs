/*
 * Connects the ringtone settings controls to their view model while the control is active. Four
 * buttons run view model commands, the device list and ringtone items are filled one-way, and the
 * use-ringtone checkbox and selected device stay in two-way sync. Every binding is tied to the
 * activation's disposable, and DataContext follows ViewModel.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Telephony.Controls;

namespace CYTEREN.UI.Views.Dialogs.Settings.Telephony.Controls;

/// <summary>
///     Settings telephony ringtone view
/// </summary>
public partial class SettingsTelephonyRingtonesView : ReactiveUserControl<SettingsTelephonyRingtonesViewModel>
{
    /// <summary>
    ///     Constructor for <see cref="SettingsTelephonyRingtonesView" />
    /// </summary>
    public SettingsTelephonyRingtonesView()
    {
        // Must run before the bindings below, which refer to named controls from the markup.
        InitializeComponent();

        // Bindings are made on each activation and disposed on deactivation, so repeated
        // activations don't stack duplicate bindings.
        this.WhenActivated((CompositeDisposable disposable) =>
        {
            // Command  
            this.BindCommand(ViewModel, viewModel => viewModel!.AddRingtoneCommand, view => view.ButtonAddRingtone)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel!.DeleteRingtoneDeviceCommand,
                    view => view.ButtonDeleteRingtoneDevice)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel!.CommandRingtoneDeviceChangeOrderDown,
                    view => view.ButtonListDownRingtoneDevice)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel!.CommandRingtoneDeviceChangeOrderUp,
                    view => view.ButtonListUpRingtoneDevice)
                .DisposeWith(disposable);
            
            // One-Way bindings
            this.OneWayBind(ViewModel,
                    viewModel => viewModel!.RingtoneDevices,
                    view => view.ListBoxRingToneDevices.ItemsSource)
                .DisposeWith(disposable);
            
            this.OneWayBind(ViewModel,
                    viewModel => viewModel!.Ringtones,
                    view => view.ItemsControlRingtones.ItemsSource)
                .DisposeWith(disposable);

            // Two-way: toggling the checkbox writes UseRinging, and changes to UseRinging update
            // the checkbox.
            this.Bind(ViewModel,
                    viewModel => viewModel!.UseRinging,
                    view => view.CheckBoxUseRingtone.IsChecked)
                .DisposeWith(disposable);
            
            // Two-way, so picking a list item sets SelectedRingtoneDevice and setting it in code
            // moves the list selection.
            this.Bind(ViewModel,
                    viewModel => viewModel!.SelectedRingtoneDevice,
                    view => view.ListBoxRingToneDevices.SelectedItem)
                .DisposeWith(disposable);
            
            // Plain XAML bindings resolve against DataContext, so this keeps them on the same view
            // model as the bindings above.
            this.WhenAnyValue(x => x.ViewModel)
                .BindTo(this, x => x.DataContext)
                .DisposeWith(disposable);
        });
    }
}
