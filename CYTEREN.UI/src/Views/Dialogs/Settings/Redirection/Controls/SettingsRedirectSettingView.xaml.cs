/*
 * Shows one call-redirect setting and keeps its controls in sync with a
 * SettingsRedirectSettingViewModel through ReactiveUI bindings. All bindings are created when the
 * view activates and are added to one CompositeDisposable, so they are released together on
 * deactivation and recreated on the next activation. One-way bindings drive labels, visibility and
 * which inputs are enabled. Two-way bindings carry the timeout, destination type, mailbox, phone
 * number and enabled flag back to the view model.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Uci.Redirect;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Redirection;

namespace CYTEREN.UI.Views.Dialogs.Settings.Redirection.Controls;

public partial class SettingsRedirectSettingView : ReactiveUserControl<SettingsRedirectSettingViewModel>
{
    public SettingsRedirectSettingView()
    {
        // Must run before activation so the named controls used in the bindings below exist.
        this.InitializeComponent();
        
        this.WhenActivated((Action<CompositeDisposable>)(disposable =>
        {
            // The converter override turns IsGroupRedirect true into Visible; otherwise the group
            // image is hidden.
            this.OneWayBind<SettingsRedirectSettingViewModel, SettingsRedirectSettingView, bool, System.Windows.Visibility>(
                    ViewModel, viewModel => viewModel.IsGroupRedirect, view => view.ImageGroup.Visibility,
                    vmToViewConverterOverride: new BooleanToVisibilityTypeConverter())
                .DisposeWith(disposable);
            
            this.OneWayBind<SettingsRedirectSettingViewModel, SettingsRedirectSettingView, string, string>(
                    ViewModel, viewModel => viewModel.Title, view => view.TextBlockTitle.Text)
                .DisposeWith(disposable);
            
            this.OneWayBind<SettingsRedirectSettingViewModel, SettingsRedirectSettingView, string, string>(
                    ViewModel, viewModel => viewModel.CalledNumber, view => view.TextBlockCalledNumber.Text)
                .DisposeWith(disposable);
            
            // The timeout picker is shown only when the redirect type is No and collapsed for
            // every other type.
            this.OneWayBind(ViewModel,
                    viewModel => viewModel.UciRedirectType, view => view.ComboBoxTimeout.Visibility,
                    uciRedirectType => 
                        uciRedirectType == UciRedirectSettingType.No ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed)
                .DisposeWith(disposable);
            
            // Both radio buttons take their group name from CalledNumberId, so checking one only
            // unchecks its partner in this setting and not buttons in views with a different
            // CalledNumberId.
            this.OneWayBind(ViewModel,
                    viewModel => viewModel.CalledNumberId, view => view.RadioButtonDestinationTypeVoicemail.GroupName)
                .DisposeWith(disposable);
            
            // A null or empty mailbox list gives false, because a null Count compared with 0 is
            // false, so voicemail cannot be chosen.
            this.OneWayBind<SettingsRedirectSettingViewModel, SettingsRedirectSettingView, List<UciMailbox>, bool>(
                    ViewModel, viewModel => viewModel.Mailboxes, view => view.RadioButtonDestinationTypeVoicemail.IsEnabled,
                    mailboxes => 
                        mailboxes?.Count > 0)
                .DisposeWith(disposable);
            
            this.OneWayBind(ViewModel,
                    viewModel => viewModel.CalledNumberId, view => view.RadioButtonDestinationTypePhoneNumber.GroupName)
                .DisposeWith(disposable);
            
            this.OneWayBind(ViewModel,
                    viewModel => viewModel.Mailboxes, view => view.ComboBoxDestinationMailbox.ItemsSource)
                .DisposeWith(disposable);
            
            // The mailbox picker and the phone number box are enabled only for their own
            // destination type, so at most one of them is editable at a time.
            this.OneWayBind(ViewModel,
                    viewModel => viewModel.DestinationType, view => view.ComboBoxDestinationMailbox.IsEnabled,
                    destinationType => 
                        destinationType == UciRedirectSettingDestinationType.Voicemail)
                .DisposeWith(disposable);
            
            this.OneWayBind(ViewModel,
                    viewModel => viewModel.DestinationType, view => view.TextBoxDestinationPhoneNumber.IsEnabled,
                    destinationType => 
                        destinationType == UciRedirectSettingDestinationType.PhoneNumber)
                .DisposeWith(disposable);
            
            // The enabled checkbox stays disabled while Destination is null or empty.
            this.OneWayBind(ViewModel,
                    viewModel => viewModel.Destination, view => view.CheckBoxEnabled.IsEnabled,
                    destination => 
                        !string.IsNullOrEmpty(destination))
                .DisposeWith(disposable);
            
            // The timeout is shown as its string form and read back by parsing the selected item
            // as a string. Any text that does not parse, or a null selection, becomes 0; for
            // example "30" gives 30.
            this
                .Bind(ViewModel, viewModel => viewModel.Timeout, view => view.ComboBoxTimeout.SelectedItem,
                    timeout => timeout.ToString(), timeoutObj => int.TryParse((string)timeoutObj!, out int result) ? result : 0)
                .DisposeWith(disposable);
            
            // Each radio button writes its own type when checked and the other type when
            // unchecked. A null IsChecked counts as unchecked. When the user moves the check, both
            // buttons therefore write the same value.
            this.Bind(ViewModel, viewModel => viewModel.DestinationType, view => view.RadioButtonDestinationTypeVoicemail.IsChecked,
                    destinationType => destinationType == UciRedirectSettingDestinationType.Voicemail,
                    isChecked => isChecked.GetValueOrDefault() ? UciRedirectSettingDestinationType.Voicemail : UciRedirectSettingDestinationType.PhoneNumber)
                .DisposeWith(disposable);
            
            this.Bind(ViewModel, viewModel => viewModel.DestinationType, view => view.RadioButtonDestinationTypePhoneNumber.IsChecked,
                    destinationType => destinationType == UciRedirectSettingDestinationType.PhoneNumber,
                    isChecked => isChecked.GetValueOrDefault() ? UciRedirectSettingDestinationType.PhoneNumber : UciRedirectSettingDestinationType.Voicemail)
                .DisposeWith(disposable);
            
            this.Bind(ViewModel, viewModel => viewModel.DestinationMailbox, view => view.ComboBoxDestinationMailbox.SelectedItem)
                .DisposeWith(disposable);
            
            this.Bind(ViewModel, viewModel => viewModel.DestinationPhoneNumber, view => view.TextBoxDestinationPhoneNumber.Text)
                .DisposeWith(disposable);
            
            this.Bind(ViewModel, viewModel => viewModel.IsEnabled, view => view.CheckBoxEnabled.IsChecked)
                .DisposeWith(disposable);
        }));
    }
}
