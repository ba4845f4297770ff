/*
 * Each time the control is activated, it wires an entity status card to its view model. The
 * avatar, the telephony and chat presence images, the do-not-disturb and redirect markers, the
 * call details and the redirection list flow one way from the view model into named controls.
 * Mouse events on the telephony icon and the avatar drive a command and the grab-call button.
 * Every subscription is added to the activation's disposable, so all of them end on deactivation
 * and are created again on the next activation.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using ReactiveUI;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Events;
using CYTEREN.UI.Helper.Converters.TypeConverters;
using CYTEREN.UI.Models;
using CYTEREN.UI.ViewModels.Controls;

namespace CYTEREN.UI.Views.Controls
{
    public partial class EntityStatusView : ReactiveUserControl<EntityStatusViewModel>
    {
        #region C'tor

        public EntityStatusView()
        {
            // This creates the named controls (ImageTelephonyStatus, ButtonGrabCall and others)
            // that the activation block uses later.
            InitializeComponent();
            this.WhenActivated(disposable =>
            {
                // Marking ToolTipOpening as handled while UciCallInfo is null stops the
                // call-details tooltip from opening, so an entity with no call shows no empty
                // popup.
                ImageTelephonyStatus.Events().ToolTipOpening.Subscribe(e => e.Handled = ViewModel?.UciCallInfo == null)
                    .DisposeWith(disposable);

                // Throttle waits until no MouseEnter has come for 250 ms, so a pointer passing
                // over the icon does not start the command. Throttle emits on a timer thread, so
                // the value is moved back to the UI thread before InvokeCommand runs the command.
                ImageTelephonyStatus.Events()
                    .MouseEnter.Throttle(TimeSpan.FromMilliseconds(250))
                    .ObserveOn(RxApp.MainThreadScheduler)
                    .Select(_ => Unit.Default)
                    .InvokeCommand(ViewModel, x => x.CommandSetCallInfos)
                    .DisposeWith(disposable);

                // Hovering the avatar shows the grab button only while the telephony state is
                // Ringing and collapses it for any other state. With no view model or state proxy,
                // the button keeps its current visibility.
                EllipseAvatar.Events().MouseEnter.Subscribe(x =>
                {
                    if (ViewModel?.UciUserStateProxy == null)
                    {
                        return;
                    }

                    var state = ViewModel.UciUserStateProxy.TelephonyState;
                    ButtonGrabCall.Visibility = state == TelephonyUserState.Ringing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }).DisposeWith(disposable);

                // BindCommand assigns GrabCallCommand to the button, so clicking runs it and the
                // button's enabled state follows the command's CanExecute.
                this.BindCommand(ViewModel, viewModel => viewModel.GrabCallCommand, view => view.ButtonGrabCall)
                    .DisposeWith(disposable);

                this.OneWayBind(ViewModel, viewModel => viewModel.DefaultAvatar, view => view.ImageDefaultAvatar.Source)
                    .DisposeWith(disposable);

                // The default avatar image is hidden only for the Available group and is visible
                // for every other group value.
                this.OneWayBind(ViewModel, viewModel => viewModel.Group, view => view.ImageDefaultAvatar.Visibility,
                        group => group == EntityStatusGroup.Available ? Visibility.Collapsed : Visibility.Visible)
                    .DisposeWith(disposable);

                this.OneWayBind(ViewModel, viewModel => viewModel.TelephonyStateImage, view => view.ImageTelephonyStatus.Source)
                    .DisposeWith(disposable);
                
                this.OneWayBind(ViewModel, viewModel => viewModel.ChatPresenceImage, view => view.ImageChatPresence.Source)
                    .DisposeWith(disposable);

                this.OneWayBind(ViewModel, viewModel => viewModel.DoNotDisturb, view => view.GridImageDnd.Visibility,
                        doNotDisturb => doNotDisturb ? Visibility.Visible : Visibility.Collapsed)
                    .DisposeWith(disposable);

                this.OneWayBind(ViewModel, viewModel => viewModel.RedirectAlways, view => view.ImageRedirect.Visibility,
                        redirectAlways => redirectAlways ? Visibility.Visible : Visibility.Collapsed)
                    .DisposeWith(disposable);

                this.OneWayBind(ViewModel, viewModel => viewModel.Avatar, view => view.ImageAvatar.ImageSource)
                    .DisposeWith(disposable);

                // An Outgoing call gets the called-by title. Every other state gets the
                // in-call-with title.
                this.OneWayBind(ViewModel, viewModel => viewModel.UciCallInfo.State, view => view.TextBlockCallTitle.Text,
                        state => state == UciCallInfoState.Outgoing
                            ? Localization.LocalizationResource.UserStatusCallInfoCalledBy
                            : Localization.LocalizationResource.UserStatusCallInfoInCallWith)
                    .DisposeWith(disposable);

                this.OneWayBind(ViewModel, viewModel => viewModel.UciCallInfo.Description,
                        view => view.TextBlockCallDescription.Text)
                    .DisposeWith(disposable);

                // A null or empty description collapses its text block, so no blank line takes
                // space in the call details.
                this.OneWayBind(ViewModel, viewModel => viewModel.UciCallInfo.Description, 
                        view => view.TextBlockCallDescription.Visibility,
                        description => string.IsNullOrEmpty(description) ? Visibility.Collapsed : Visibility.Visible)
                    .DisposeWith(disposable);

                // A null or empty number is shown as the localized unknown text instead of an
                // empty field.
                this.OneWayBind(ViewModel, viewModel => viewModel.UciCallInfo.Number, view => view.TextBlockCallNumber.Text,
                        number => string.IsNullOrEmpty(number) ? Localization.LocalizationResource.CommonUnknown : number)
                    .DisposeWith(disposable);

                // The grab panel shows the same description and number as the call details, with
                // the same empty-value rules, so both places describe one call.
                this.OneWayBind(ViewModel, viewModel => viewModel.UciCallInfo.Description,
                        view => view.TextBlockCallDescriptionGrab.Text)
                    .DisposeWith(disposable);

                this.OneWayBind(ViewModel, viewModel => viewModel.UciCallInfo.Description, 
                        view => view.TextBlockCallDescriptionGrab.Visibility,
                        description => string.IsNullOrEmpty(description) ? Visibility.Collapsed : Visibility.Visible)
                    .DisposeWith(disposable);

                this.OneWayBind(ViewModel, viewModel => viewModel.UciCallInfo.Number, 
                        view => view.TextBlockCallNumberGrab.Text,
                        number => string.IsNullOrEmpty(number) ? Localization.LocalizationResource.CommonUnknown : number)
                    .DisposeWith(disposable);
                
                // No conversion hint is passed, and TimeSpanTypeConverter turns the TimeSpan
                // duration into the text shown.
                this.OneWayBind(ViewModel, viewModel => viewModel.CallDuration, view => view.TextBlockCallDuration.Text,
                        null, new TimeSpanTypeConverter())
                    .DisposeWith(disposable);

                this.OneWayBind(ViewModel, viewModel => viewModel.UciRedirections,
                        view => view.ItemsControlRedirections.ItemsSource)
                    .DisposeWith(disposable);

                // WhenAnyValue also emits the current false on activation, so the grab button
                // starts collapsed. After that it collapses each time the pointer leaves it.
                // Together with the avatar handler, it appears on avatar hover while ringing and
                // goes away once the pointer leaves the button.
                this
                    .WhenAnyValue(x => x.ButtonGrabCall.IsMouseOver)
                    .Where(isMouseOver => !isMouseOver)
                    .Select(_ => Visibility.Collapsed)
                    .BindTo(this, x => x.ButtonGrabCall.Visibility)
                    .DisposeWith(disposable);

                // When the call info becomes null, for example when a call ends while the tooltip
                // is open, the tooltip is closed so it does not keep showing stale call details.
                this
                    .WhenAnyValue(x => x.ViewModel.UciCallInfo)
                    .Where(uciCallInfo => uciCallInfo == null)
                    .Subscribe(_ => ToolTipCallInfos.IsOpen = false)
                    .DisposeWith(disposable);
            });
        }

        #endregion
    }
}
