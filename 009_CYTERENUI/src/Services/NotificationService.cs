using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using DynamicData;
using CYTEREN.UI.Models.Notifications;
using CYTEREN.UI.Services.Interfaces;

namespace CYTEREN.UI.Services
{
    /// <summary>
    /// Holds the notifications of the focus area. The counter tells how many were added since the
    /// user last opened or closed the focus area.
    /// </summary>
    public class NotificationService : INotificationService
    {
        private readonly SourceList<INotification> _notifications = new();
        private readonly BehaviorSubject<int> _notificationCounter = new(0);

        public IObservable<int> NotificationCounterChanged => _notificationCounter.AsObservable();

        public IObservable<IChangeSet<INotification>> ConnectNotifications()
        {
            return _notifications.Connect();
        }

        public void AddNotification(INotification notification)
        {
            _notifications.Add(notification);
            _notificationCounter.OnNext(_notificationCounter.Value + 1);
        }

        public void RemoveNotification(INotification notification)
        {
            _notifications.Remove(notification);
        }

        public void ClearNotifications()
        {
            _notifications.Clear();
        }

        /// <summary>
        /// Drops the notifications of one chat peer, e.g. once its chat session is shown.
        /// </summary>
        public void ClearChatNotifications(string jabberId)
        {
            _notifications.Edit(notifications =>
            {
                var chatNotifications = notifications.OfType<ChatMessageNotification>()
                                                     .Where(notification => notification.JabberId == jabberId)
                                                     .ToList();
                notifications.RemoveMany(chatNotifications);
            });
        }

        public void ResetNotificationCounter()
        {
            _notificationCounter.OnNext(0);
        }
    }
}
