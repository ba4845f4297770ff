/*
 * Wires a WPF reactive user control to its FocusAreaViewModel. On activation, buttons are bound to
 * view model commands; text, image, list and child view model slots get one-way updates; and three
 * toggle buttons mirror popup-open flags in both directions. Every binding is added to the
 * activation's disposable, so all are removed when the control deactivates and rebuilt on the next
 * activation. The view model is also copied into DataContext, so markup bindings resolve against
 * the same object.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using ReactiveUI;

using CYTEREN.Localization;
using CYTEREN.UI.ViewModels.FocusArea;
using static CYTEREN.UI.Common.Constants;


namespace CYTEREN.UI.Views.FocusArea;

public partial class FocusAreaView : ReactiveUserControl<FocusAreaViewModel>
{
    public FocusAreaView()
    {
        // Creates the named elements these bindings target; without it the control fields would be
        // null when activation binds them.
        InitializeComponent();

        // setup all bindings
        this.WhenActivated(disposable =>
        {
            this.BindCommand(ViewModel, viewModel => viewModel.CommandToggleDnd, view => view.ButtonToggleDnd)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel.CommandClearNotifications, view => view.ButtonClearNotifications)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel.CommandLogout, view => view.ButtonLogout)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.OwnPresenceViewModel, view => view.ContentControlOwnPresence.ViewModel)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.OwnUserName, view => view.TextBlockName.Text)
                .DisposeWith(disposable);

            // The path runs through the nested presence view model, so the image updates when
            // either that child object or its image property changes.
            this.OneWayBind(ViewModel, viewModel => viewModel.OwnPresenceViewModel.ChatPresenceImage, view => view.ImageChatPresenceImage.Source)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.ChatPresenceMessage, view => view.TextBlockChatPresenceMessage.Text)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.ChatPresenceMessage, view => view.TextBlockChatPresenceMessage.ToolTip)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.FriendlyPrimaryPhoneId, view => view.TextBlockPrimaryPhone.Text)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.Notifications, view => view.ItemsControlNotifications.ItemsSource)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.ChatStatusPresetsViewModel, view => view.ContentControlChatStatusPresets.ViewModel)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.PhonesViewModel, view => view.ContentControlPhones.ViewModel)
                .DisposeWith(disposable);

            // Counts above zero show the grid; zero or less uses Hidden rather than Collapsed, so
            // the grid keeps its layout space. For example, 2 gives Visible and 0 gives Hidden.
            this.OneWayBind(ViewModel, viewModel => viewModel.EnabledOwnAlwaysRedirections, view => view.GridActiveOwnAlwaysRedirections.Visibility,
                enabledOwnAlwaysRedirections => (enabledOwnAlwaysRedirections > 0) ? Visibility.Visible : Visibility.Hidden)
                    .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.EnabledOwnAlwaysRedirections, view => view.TextBlockActiveOwnAlwaysRedirections.Text)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.OwnAlwaysRedirectsViewModel, view => view.ContentControlOwnAlwaysRedirections.ViewModel)
                .DisposeWith(disposable);

            // Two-way binding: a click writes IsChecked back to the flag, and a flag set by the
            // view model checks or unchecks the button.
            this.Bind(ViewModel, viewModel => viewModel.IsChatStatusPresetsPopupOpen, view => view.ToggleButtonChatStatus.IsChecked)
                .DisposeWith(disposable);

            this.Bind(ViewModel, viewModel => viewModel.IsPhonesPopupOpen, view => view.ToggleButtonPhones.IsChecked)
                .DisposeWith(disposable);

            this.Bind(ViewModel, viewModel => viewModel.IsOwnAlwaysRedirectionsPopupOpen, view => view.ToggleButtonOwnAlwaysRedirections.IsChecked)
                .DisposeWith(disposable);

            // Follows later ViewModel replacements too, so markup bindings never point at an old
            // view model.
            this.WhenAnyValue(x => x.ViewModel)
                .BindTo(this, x => x.DataContext)
                .DisposeWith(disposable);
        });
    }

}
