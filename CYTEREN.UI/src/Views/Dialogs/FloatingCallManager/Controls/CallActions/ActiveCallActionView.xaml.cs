/*
 * Binds the three buttons of an active call (mute microphone, resume or answer, and hang up) to
 * the matching commands of ActiveCallActionViewModel while the view is active. The bindings are
 * disposed on deactivation. Each button's enabled state follows its command's CanExecute.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions;

namespace CYTEREN.UI.Views.Dialogs.FloatingCallManager.Controls.CallActions;

/// <summary>
/// Interaction logic for ActiveCallActionView.xaml
/// </summary>
public partial class ActiveCallActionView : ReactiveUserControl<ActiveCallActionViewModel>
{
    public ActiveCallActionView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.BindCommand(ViewModel, viewModel => viewModel.ToggleMuteMicrophoneCommand, view => view.ButtonToggleMuteMicrophone)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.ResumeOrAnswerCallCommand, view => view.ButtonResumeOrAnswer)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.HangupCallCommand, view => view.ButtonHangup)
                .DisposeWith(disposable);
        });
    }
}
