using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Chat.Controls;

namespace CYTEREN.UI.Views.Dialogs.Settings.Chat.Controls;

/// <summary>
///     Interaction logic for SettingsChatNotificationsView.xaml
/// </summary>
public partial class SettingsChatNotificationsView : ReactiveUserControl<SettingsChatNotificationsViewModel>
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="SettingsChatNotificationsView" /> class.
    /// </summary>
    public SettingsChatNotificationsView()
    {
        InitializeComponent();

        //Setup bindings here. This is necessary to disconect the ViewModels when the dialog is closed!
        this.WhenActivated(disposable =>
        {
            // Two-way bindings keep each check box and its view model flag in step while the view
            // is active. They are released on deactivation.
            this.Bind(ViewModel, viewModel => viewModel.ShowNotificationOnNewChatMessage,
                view => view.CheckBoxShowNotification.IsChecked).DisposeWith(disposable);
            // IsChecked is a nullable bool and the check box has no third state, so only true or
            // false reaches the view model.
            this.Bind(ViewModel, viewModel => viewModel.PlaySoundOnNewChatMessage,
                view => view.CheckBoxPlaySound.IsChecked).DisposeWith(disposable);
        });
    }
}
