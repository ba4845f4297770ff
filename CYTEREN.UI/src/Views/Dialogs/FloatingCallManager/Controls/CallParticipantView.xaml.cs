/*
 * Shows one call participant: avatar, plus name and number taken from CallParticipantProxy. It
 * also shows an action area, a context menu, and buttons for muting, releasing conference speaker
 * and microphone, chat and raising a hand. Each button runs its own view model command. All
 * bindings live from activation to deactivation.
 */
using System.Reactive.Disposables;
using System.Windows;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls;

namespace CYTEREN.UI.Views.Dialogs.FloatingCallManager.Controls;

/// <summary>
/// Interaction logic for CallParticipantView.xaml
/// </summary>
public partial class CallParticipantView : ReactiveUserControl<CallParticipantViewModel>
{
    public CallParticipantView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel.Avatar, view => view.ImageAvatar.Source)
                .DisposeWith(disposable);
            // The path runs through CallParticipantProxy. The text therefore updates when the
            // proxy is replaced or its PeerName changes, provided both raise change notifications.
            this.OneWayBind(ViewModel, viewModel => viewModel.CallParticipantProxy.PeerName, view => view.TextBlockPeerName.Text)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.CallParticipantProxy.PeerNumber, view => view.TextBlockPeerNumber.Text)
                .DisposeWith(disposable);
            // CallAction holds a view model. ContentControlCallAction shows the view that matches
            // whatever type it currently holds.
            this.OneWayBind(ViewModel, viewModel => viewModel.CallAction, view => view.ContentControlCallAction.ViewModel)
                .DisposeWith(disposable);
            // The menu takes ContextMenuEntries as its items directly. Changes to that collection
            // show without rebuilding the menu, if the collection raises change notifications.
            this.OneWayBind(ViewModel, viewModel => viewModel.ContextMenuEntries, view => view.ContextMenuCallParticipant.ItemsSource)
                .DisposeWith(disposable);
            // The conference controls are shown for the legs of a conference room only.
            this.OneWayBind(ViewModel, viewModel => viewModel.CallParticipantProxy.IsConferenceParticipant, view => view.StackPanelConference.Visibility,
                    isConferenceParticipant => isConferenceParticipant ? Visibility.Visible : Visibility.Collapsed)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.MuteSpeakerCommand, view => view.ButtonMuteSpeaker)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.MuteMicrophoneCommand, view => view.ButtonMuteMicrophone)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.ReleaseConferenceSpeakerCommand, view => view.ButtonReleaseConferenceSpeaker)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.ReleaseConferenceMicrophoneCommand, view => view.ButtonReleaseConferenceMicrophone)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.ChatCommand, view => view.ButtonChat)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.RaiseHandCommand, view => view.ButtonRaiseHand)
                .DisposeWith(disposable);
        });
    }
}
