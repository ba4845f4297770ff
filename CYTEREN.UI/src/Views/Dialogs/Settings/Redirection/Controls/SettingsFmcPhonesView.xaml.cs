using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Redirection.Controls;

namespace CYTEREN.UI.Views.Dialogs.Settings.Redirection.Controls;

public partial class SettingsFmcPhonesView
{
    /// <summary>
    /// The list of mobile forwarding numbers; each row is shown by its own view.
    /// </summary>
    public SettingsFmcPhonesView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel.FmcPhoneSettings, view => view.ItemsControlFmcPhoneSettings.ItemsSource)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.CommandCreateFmcPhoneSetting, view => view.ButtonCreateFmcPhoneSetting)
                .DisposeWith(disposable);
        });
    }
}
