/*
 * Binds this view to its view model while active: redirect setting items flow one way into an
 * items control, and the selected redirect type syncs both ways with a list box.
 */
using System.Reactive.Disposables;

using ReactiveUI;

using CYTEREN.UI.ViewModels.Dialogs.Settings.Redirection;

namespace CYTEREN.UI.Views.Dialogs.Settings.Redirection.Controls;

public partial class SettingsRedirectionsView : ReactiveUserControl<SettingsRedirectionsViewModel>
{
    public SettingsRedirectionsView()
    {
        InitializeComponent();

        // Bindings are disposed on deactivation and created again on the next activation.
        this.WhenActivated(disposable =>
        {
            this
                .OneWayBind(
                    this.ViewModel,
                    x => x.UciRedirectSettingViewModels,
                    x => x.ItemsControlRedirectSettings.ItemsSource)
                .DisposeWith(disposable);

            this
                .Bind(
                    ViewModel,
                    x => x.SelectedRedirectType,
                    x => x.ListBoxRedirectSettingType.SelectedItem)
                .DisposeWith(disposable);
        });
    }
}
