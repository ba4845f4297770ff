/*
 * Keeps the chat status settings form and its view model in step while the control is active. Each
 * auto-away and auto-presence check box and message box is bound two-way to a view model property,
 * so a click or keystroke updates the property and a property change updates the control. Every
 * binding is added to the WhenActivated disposable, so a deactivated control keeps no subscription
 * on the view model.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Chat.Controls;

namespace CYTEREN.UI.Views.Dialogs.Settings.Chat.Controls;

/// <summary>
///     Interaction logic for SettingsChatStatusView.xaml
/// </summary>
public partial class SettingsChatStatusView : ReactiveUserControl<SettingsChatStatusViewModel>
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="SettingsChatStatusView" /> class.
    /// </summary>
    public SettingsChatStatusView()
    {
        // InitializeComponent must run first, since the bindings below reach the named controls it
        // creates from the XAML.
        InitializeComponent();

        // Two-way bindings, released on deactivation.
        this.WhenActivated(disposable =>
        {
            // CheckBox.IsChecked is a nullable bool, so these bindings carry bool? values on the
            // view side.
            this.Bind(ViewModel, viewModel => viewModel.AutoAwayIdle,
                view => view.CheckBoxAutoAwayIdle.IsChecked).DisposeWith(disposable);
            this.Bind(ViewModel, viewModel => viewModel.AutoAwayScreenSaver,
                view => view.CheckBoxAutoAwayScreenSaver.IsChecked).DisposeWith(disposable);
            this.Bind(ViewModel, viewModel => viewModel.AutoAwayComputerLocked,
                view => view.CheckBoxAutoAwayComputerLocked.IsChecked).DisposeWith(disposable);
            this.Bind(ViewModel, viewModel => viewModel.AutoAwayMessage,
                view => view.TextBoxAutoAwayMessage.Text).DisposeWith(disposable);
            this.Bind(ViewModel, viewModel => viewModel.AutoAwayOutlookMeeting,
                view => view.CheckBoxAutoAwayOutlookMeeting.IsChecked).DisposeWith(disposable);
            this.Bind(ViewModel, viewModel => viewModel.AutoPresenceOutlookMeetingMessage,
                view => view.TextBoxAutoPresenceOutlookMeetingMessage.Text).DisposeWith(disposable);
            this.Bind(ViewModel, viewModel => viewModel.AutoPresenceOfflineMessage,
                view => view.TextBoxAutoPresenceOfflineMessage.Text).DisposeWith(disposable);
            this.Bind(ViewModel, viewModel => viewModel.IsImProviderActivated,
                view => view.CheckBoxIsImProviderActivated.IsChecked).DisposeWith(disposable);
        });
    }
}
