/*
 * Shows a received fax in the focus area with a command that opens the fax file named by the
 * notification. Opening records a tracking event and hands the path to
 * ProcessUtils.TryOpenProcess. Any exception is logged instead of surfacing through the command,
 * and the command is disposed with the view model.
 */
using ReactiveUI;
using CYTEREN.Domain.Resources;
using CYTEREN.UI.Models.Notifications;
using CYTEREN.Utils;
using System;
using System.Reactive;
using NLog;
using SolvaRia.Utils.Utils;
using CYTEREN.UI.Various;

namespace CYTEREN.UI.ViewModels.FocusArea.Controls
{
    public class FaxNotificationViewModel : Base.NotificationViewModel<FaxNotification>
    {
        #region private fields

        private bool _disposed;

        #endregion private fields

        #region public properties

        /// <summary>
        /// Show fax command.
        /// </summary>
        public ReactiveCommand<Unit, Unit> CommandShowFax { get; }

        #endregion public properties

        #region private fields

#pragma warning disable IDE1006 // Namensstile
        /// <summary>
        /// Logger named for this class, used only by ShowFax's error path.
        /// </summary>
        readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();
#pragma warning restore IDE1006 // Namensstile

        #endregion

        #region constructors

        public FaxNotificationViewModel(FaxNotification faxNotification) : base(faxNotification)
        {
           
            Title = faxNotification.Title;
            ImageUri = ImageManager.GetIconUri("fax_list.svg");
            Timestamp = faxNotification.Timestamp;

            CommandShowFax = ReactiveCommand.Create(ShowFax);
        }

        #endregion constructors

        #region protected methods

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    CommandShowFax?.Dispose();
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion protected methods

        #region private methods

        private void ShowFax()
        {
            // Catching here keeps a failing open from reaching the command's ThrownExceptions; the
            // user just sees nothing open and the error goes to the log.
            try
            {
                TrackingUtils.TrackEvent(TrackedEvent.ChatStatus, "Action", "ShowFax");
                // The notification is not removed after opening.
                ProcessUtils.TryOpenProcess(Notification.FaxFilePath);
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        #endregion private methods
    }
}
