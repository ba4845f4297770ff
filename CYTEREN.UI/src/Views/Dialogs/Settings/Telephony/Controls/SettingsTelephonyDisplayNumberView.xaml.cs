using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Telephony.Controls;

namespace CYTEREN.UI.Views.Dialogs.Settings.Telephony.Controls;

/// <summary>
///     Settings telephony display number view: one radio button per number, the checked one is
///     the number callers see.
/// </summary>
public partial class SettingsTelephonyDisplayNumberView : ReactiveUserControl<SettingsTelephonyDisplayNumberViewModel>
{
    public SettingsTelephonyDisplayNumberView()
    {
        InitializeComponent();

        this.WhenActivated((CompositeDisposable disposable) =>
        {
            this.OneWayBind(ViewModel,
                    viewModel => viewModel!.PhoneNumberInfos,
                    view => view.ItemsControlDisplayNumbers.ItemsSource)
                .DisposeWith(disposable);
        });
    }
}
