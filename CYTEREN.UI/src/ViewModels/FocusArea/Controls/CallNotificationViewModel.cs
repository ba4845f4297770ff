/*
 * Wraps a call notification for the focus area and offers one command that dials its number.
 * Running the place-call command records a tracking event and hands the number to the phone
 * service. Two subscriptions made in the constructor then react to each completed run: one invokes
 * the inherited remove-notification command, the other closes the focus-area popup on the main
 * view model. Dispose releases both subscriptions and the command before the base class cleans up.
 */
using ReactiveUI;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Resources;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.UI.Models.Notifications;
using CYTEREN.UI.Various;
using CYTEREN.Utils;
using Splat;
using System;
using System.Reactive;
using System.Reactive.Linq;

namespace CYTEREN.UI.ViewModels.FocusArea.Controls
{
    public class CallNotificationViewModel
        : Base.NotificationViewModel<CallNotification>
    {
        #region private fields

        private readonly IPhoneService _phoneService;
        private bool _disposed;

        private readonly IDisposable _placeCallRemoveNotificationSubscribe;
        private readonly IDisposable _placeCallCloseFocusAreaSubscribe;

        #endregion private fields

        #region public properties

        /// <summary>
        /// Place call command.
        /// </summary>
        public ReactiveCommand<Unit, Unit> CommandPlaceCall { get; }

        #endregion public properties

        #region constructors

        public CallNotificationViewModel(MainViewModel mainViewModel, CallNotification callNotification, IPhoneService phoneService = null) : base(callNotification)
        {
            // When no phone service is passed in, the one registered with Splat's locator is used.
            _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>();

            Title = callNotification.Title;
            ImageUri = ImageManager.GetIconUri("telephone.svg");
            Timestamp = callNotification.Timestamp;

            CommandPlaceCall = ReactiveCommand.Create(PlaceCall);
            // InvokeCommand fires the remove command after each successful place-call run, but
            // only if that command can execute at that moment; a run that throws emits nothing, so
            // the notification stays.
            _placeCallRemoveNotificationSubscribe = CommandPlaceCall.InvokeCommand(CommandRemoveNotification);
            _placeCallCloseFocusAreaSubscribe = CommandPlaceCall.Subscribe(_ =>
            {
                // hide focus area after place call
                mainViewModel.CloseFocusAreaPopup();
            });
        }

        #endregion constructors

        #region protected methods

        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls release the subscriptions and command only
            // once, while base.Dispose still runs each time.
            if (!_disposed)
            {
                if (disposing)
                {
                    _placeCallRemoveNotificationSubscribe?.Dispose();
                    _placeCallCloseFocusAreaSubscribe?.Dispose();
                    CommandPlaceCall?.Dispose();
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion protected methods

        #region private methods

        /// <summary>
        /// Action to the "Place Call" command.
        /// </summary>
        private void PlaceCall()
        {
            TrackingUtils.TrackEvent(TrackedEvent.CallFromFocusArea, "Source", "FocusArea");
            _phoneService.PlaceCallWithPhone(Notification.Number, string.Empty, PhoneNumberSource.PortalRecent);
        }

        #endregion private methods
    }
}
