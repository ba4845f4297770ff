/*
 * Wires the telephony audio settings view to its view model each time the control is activated:
 * eight buttons run view-model commands, two list boxes show the speaker and microphone
 * collections, and their selections sync both ways. Every binding is collected in the activation's
 * disposable and released on deactivation. The view model is also copied into DataContext so plain
 * XAML bindings resolve against it.
 */
using System.Reactive.Disposables;
using Microsoft.Xaml.Behaviors;
using ReactiveUI;
using CYTEREN.Localization;
using CYTEREN.UI.Controls.Settings.General;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Telephony.Controls;

namespace CYTEREN.UI.Views.Dialogs.Settings.Telephony.Controls;

public partial class SettingsTelephonyAudioView : ReactiveUserControl<SettingsTelephonyAudioViewModel>
{
    public SettingsTelephonyAudioView()
    {
        // Creates the named controls that the binding expressions below reach through, so it has
        // to run before activation can happen.
        InitializeComponent();

        // Runs on each activation; disposing the collected bindings on deactivation stops a later
        // activation from stacking duplicate bindings.
        this.WhenActivated(disposable =>
        {
            // BindCommand sets the button's command, so the button's enabled state follows the
            // command's CanExecute.
            this.BindCommand(ViewModel,
                viewModel => viewModel.PlayTestSoundCommand,
                view => view.ButtonPlayTestSound)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel,
                viewModel => viewModel.StopTestSoundCommand,
                view => view.ButtonStopTestSound)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel,
                viewModel => viewModel.CommandDeleteSpeaker,
                view => view.ButtonDeleteSpeaker)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel,
                viewModel => viewModel.CommandDeleteMicrophone,
                view => view.ButtonDeleteMicrophone)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel,
                viewModel => viewModel.CommandMicrophoneChangeOrderDown,
                view => view.ButtonMicrophoneListDown)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel,
                viewModel => viewModel.CommandMicrophoneChangeOrderUp,
                view => view.ButtonMicrophoneListUp)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel,
                viewModel => viewModel.CommandSpeakerChangeOrderDown,
                view => view.ButtonSpeakerListDown)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel,
                viewModel => viewModel.CommandSpeakerChangeOrderUp,
                view => view.ButtonSpeakerListUp)
                .DisposeWith(disposable);

            // One-way, so the list box only takes its items from the view model and never writes
            // the collection back.
            this.OneWayBind(ViewModel,
                viewModel => viewModel.Speaker,
                view => view.ListBoxSpeaker.ItemsSource)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel,
                viewModel => viewModel.Microphones,
                view => view.ListBoxMicrophones.ItemsSource)
                .DisposeWith(disposable);

            // Two-way: a click updates SelectedSpeaker, and setting SelectedSpeaker in the view
            // model moves the list box highlight.
            this.Bind(ViewModel,
                viewModel => viewModel.SelectedSpeaker,
                view => view.ListBoxSpeaker.SelectedItem)
                .DisposeWith(disposable);

            this.Bind(ViewModel,
                viewModel => viewModel.SelectedMicrophone,
                view => view.ListBoxMicrophones.SelectedItem)
                .DisposeWith(disposable);

            // WhenAnyValue emits the current ViewModel first, so DataContext is set at once and
            // again whenever the view model is replaced.
            this.WhenAnyValue(x => x.ViewModel)
                .BindTo(this, x => x.DataContext)
                .DisposeWith(disposable);
        });
    }
}
