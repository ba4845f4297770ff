/*
 * Binds a single check box two-way to the view model's UseKuandoBusyLight setting while the
 * control is active.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Telephony.Controls;

namespace CYTEREN.UI.Views.Dialogs.Settings.Telephony.Controls;

/// <summary>
///     Settings telephony busylight view
/// </summary>
public partial class SettingsTelephonyBusylightView : ReactiveUserControl<SettingsTelephonyBusylightViewModel>
{
    public SettingsTelephonyBusylightView()
    {
        InitializeComponent();

        // The explicit CompositeDisposable parameter type selects the WhenActivated overload that
        // hands over a disposable for the binding.
        this.WhenActivated((CompositeDisposable disposable) =>
        {
            this.Bind(ViewModel,
                    viewModel => viewModel!.UseKuandoBusyLight,
                    view => view.CheckBoxUseKuandoBusyLight.IsChecked)
                .DisposeWith(disposable);
        });
    }
}
