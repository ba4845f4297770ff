/*
 * Binds the voicemail redirection control's call-voicemail and open-web-app buttons to the view
 * model's commands while the view is active, disposing the bindings on deactivation.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.Domain;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Redirection.Controls;

namespace CYTEREN.UI.Views.Dialogs.Settings.Redirection.Controls;
public partial class SettingsVoicemailView {
    public SettingsVoicemailView() {
        InitializeComponent();
        this.WhenActivated(disposable => {
            // Commands.
            this.BindCommand(ViewModel, viewModel => viewModel.CallVoicemailCommand, view => view.ButtonCallVoicemail)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.OpenWebAppCommand, view => view.ButtonOpenWebApp)
                .DisposeWith(disposable);
        });
    }
}
