/*
 * Collects focus-area notifications in a DynamicData source list and keeps a separate counter
 * subject beside it. Besides outside callers, two sources feed AddNotification: a subscription
 * over every participant of every call group from the phone service, and fax-list events that the
 * constructor subscribes to by registering the service with the event service. Views read the list
 * through ConnectNotifications and the counter through NotificationCounterChanged. Removing or
 * clearing changes only the list, so only AddNotification and ResetNotificationCounter move the
 * counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using DynamicData;
using Splat;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models.Notifications;
using CYTEREN.UI.Services.Interfaces;

namespace CYTEREN.UI.Services
{
    /// <summary>
    /// Holds the notifications of the focus area. The counter tells how many were added since the
    /// user last opened or closed the focus area. An incoming call that is hung up while it rings
    /// leaves a call notification, a new received fax a fax notification with its file.
    /// </summary>
    public class NotificationService : INotificationService, IEventReceiver
    {
        private readonly SourceList<INotification> _notifications = new();
        /// <summary>
        /// The counter starts at 0. Being a BehaviorSubject, it hands its current value to each new
        /// subscriber, and AddNotification reads it back through Value.
        /// </summary>
        private readonly BehaviorSubject<int> _notificationCounter = new(0);
        private readonly IUciFaxListService _uciFaxListService;
        /// <summary>
        /// This stays null when no phone service is passed in or resolved.
        /// </summary>
        private readonly IDisposable _missedCallsSubscribe;

        public List<EventTypeFilter> EventTypeFilters { get; } = new();

        /// <summary>
        /// Lists only the fax list event, which is the one case OnEventReceived handles.
        /// </summary>
        public List<EventType> EventTypes { get; } = [EventType.UciFaxListChangedEvent];

        public NotificationService(IPhoneService phoneService = null, IUciFaxListService uciFaxListService = null, IEventService eventService = null)
        {
            phoneService ??= Locator.Current.GetService<IPhoneService>();
            _uciFaxListService = uciFaxListService ?? Locator.Current.GetService<IUciFaxListService>();

            // StartWith puts the participant's current state first, and Buffer(2, 1) then yields
            // each pair of consecutive states. For example, a participant in
            // RingingInitiatorOutgoing that then reports BargeIn yields [RingingInitiatorOutgoing,
            // BargeIn] and one CallNotification. The one-element buffer emitted when the stream
            // ends is dropped by the Count check.
            _missedCallsSubscribe = phoneService?.Connect()
                .MergeManyChangeSets(callGroup => callGroup.ConnectParticipants())
                .MergeMany(participant => participant.UciCallStateChanged
                    .StartWith(participant.UciCallState)
                    .Buffer(2, 1)
                    .Where(states => states.Count == 2
                                     && states[0] is UciCallState.RingingInitiatorOutgoing or UciCallState.PendingInitiatorOutgoing
                                     && states[1] == UciCallState.BargeIn)
                    .Select(_ => participant))
                .Subscribe(participant => AddNotification(new CallNotification(participant)));

            (eventService ?? Locator.Current.GetService<IEventService>())?.Register(this);
        }

        public Task OnEventReceived(EventBase eventBase)
        {
            // The property pattern also skips any event whose NewEntry is null.
            if (eventBase is UciFaxListChangedEvent { NewEntry.IsIncomingFax: true } faxListChangedEvent)
            {
                // The task is discarded, so the method returns before the fax file arrives.
                _ = AddFaxNotificationAsync(faxListChangedEvent.NewEntry);
            }

            return Task.CompletedTask;
        }

        public void CleanUpData(bool userChanged)
        {
        }

        public IObservable<int> NotificationCounterChanged => _notificationCounter.AsObservable();

        public IObservable<IChangeSet<INotification>> ConnectNotifications()
        {
            return _notifications.Connect();
        }

        public void AddNotification(INotification notification)
        {
            _notifications.Add(notification);
            // Only adding raises the counter. For example, three adds after a reset give 3, and
            // the counter stays at 3 even if two of them are later removed.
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
            // Edit applies the removal as a single change set. ToList collects the matches first,
            // so the list is not changed while it is being enumerated.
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

        /// <summary>
        /// The fax file is fetched off the event queue, so that other events are not held up.
        /// </summary>
        private async Task AddFaxNotificationAsync(UciFaxListEntry uciFaxListEntry)
        {
            // The notification is added only once the file has been fetched. If the fetch throws,
            // no notification is added.
            AddNotification(new FaxNotification(uciFaxListEntry, await _uciFaxListService.GetFaxFileAsync(uciFaxListEntry.Id)));
        }
    }
}
