/*
 * Shows the user's own presence: the avatar image, the telephony state as the tooltip and outline
 * colour of the avatar ellipse, a do-not-disturb overlay, a redirect icon with the list of active
 * redirections, and the chat presence icon with its tooltip. Every binding is created only while
 * the control is activated. Each one is disposed on deactivation, so the view model does not keep
 * updating a detached view.
 */
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Media;
using ReactiveUI;
using CYTEREN.Domain.Models.Events;
using CYTEREN.UI.Resources;
using CYTEREN.UI.ViewModels;

namespace CYTEREN.UI.Views;

public partial class OwnPresenceView : ReactiveUserControl<OwnPresenceViewModel>
{
    public OwnPresenceView()
    {
        InitializeComponent();

        // The callback runs on each activation, and disposing the passed disposable tears down all
        // bindings registered here on deactivation.
        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel,
                viewModel => viewModel.AvatarImage,
                view => view.ImageAvatar.ImageSource)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel,
                viewModel => viewModel.TelephonyStateText,
                view => view.EllipseAvatar.ToolTip)
                .DisposeWith(disposable);

            // The enum is turned into a brush through GetTelephonyStateBrush, so the avatar
            // outline colour follows the telephony state.
            this.OneWayBind(ViewModel,
                viewModel => viewModel.TelephonyState,
                view => view.EllipseAvatar.Stroke,
                GetTelephonyStateBrush)
                .DisposeWith(disposable);

            // Collapsed rather than Hidden lets the do-not-disturb overlay take no layout space
            // when it is off.
            this.OneWayBind(ViewModel,
                viewModel => viewModel.DoNotDisturb,
                view => view.GridImageDnd.Visibility,
                doNotDisturb => doNotDisturb ? Visibility.Visible : Visibility.Collapsed)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel,
                viewModel => viewModel.IsRedirect,
                view => view.ImageRedirect.Visibility,
                isRedirect => isRedirect ? Visibility.Visible : Visibility.Collapsed)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel,
                viewModel => viewModel.UciRedirectSettings,
                view => view.ItemsControlRedirections.ItemsSource)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel,
                viewModel => viewModel.ChatPresenceText,
                view => view.ImageChatStatus.ToolTip)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel,
                viewModel => viewModel.ChatPresenceImage,
                view => view.ImageChatStatus.Source)
                .DisposeWith(disposable);
        });
    }

    /// <summary>
    /// Maps each telephony state to a theme brush looked up by resource key, for example Busy gives
    /// the Signal500 brush. Any state not listed falls back to Base500. FindResource throws if a
    /// key is missing, and the result is null if the resource is not a Brush.
    /// </summary>
    private Brush GetTelephonyStateBrush(TelephonyUserState telephonyUserState)
    {
        return telephonyUserState switch
        {
            TelephonyUserState.Ringing => FindResource(ResourceKeys.Confirmation500) as Brush,
            TelephonyUserState.Busy => FindResource(ResourceKeys.Signal500) as Brush,
            TelephonyUserState.NotAvailable => FindResource(ResourceKeys.Warning500) as Brush,
            TelephonyUserState.Paused => FindResource(ResourceKeys.Queue500) as Brush,
            _ => FindResource(ResourceKeys.Base500) as Brush,
        };
    }
}
