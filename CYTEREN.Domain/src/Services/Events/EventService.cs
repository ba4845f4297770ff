/*
 * Delivers events through an async queue to registered receivers, each of which lists the event
 * types it wants. Register and Unregister are queued as events too, so a receiver change takes
 * effect in order with the events around it. For the event types given to the constructor, the
 * newest event enqueued through IEventService is kept and replayed to each receiver when it
 * registers.
 */
namespace CYTEREN.Domain.Services.Events
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Interfaces;
    using Models.Events;
    using NLog;
    using SolvaRia.Utils.Utils;

    public class EventService : AsyncQueue<EventBase>, IEventService
    {
        /// <summary>
        /// Keys are fixed at construction; a null value means no event of that type has arrived
        /// yet.
        /// </summary>
        private readonly Dictionary<EventType, EventBase?> _cachedEvents;
        /// <summary>
        /// Guarded by locking on itself wherever it is read or changed.
        /// </summary>
        private readonly HashSet<IEventReceiver> _eventReceiver = new HashSet<IEventReceiver>();

        public EventService(List<EventType> cacheEventTypes)
        {
            _cachedEvents = new Dictionary<EventType, EventBase?>();
            cacheEventTypes.ForEach(cacheEventType => _cachedEvents.Add(cacheEventType, null));
            BeginQueueing();
        }

        public void Register(IEventReceiver eventReceiver)
        {
            Enqueue(new EventReceiverChangedEvent(eventReceiver, true));
        }

        public void Unregister(IEventReceiver eventReceiver)
        {
            Enqueue(new EventReceiverChangedEvent(eventReceiver, false));
        }

        #region IEventService

        /// <summary>
        /// Null events are dropped. Only this interface path caches: Register and Unregister call
        /// the base Enqueue directly, so receiver changes are never cached.
        /// </summary>
        void IEventService.Enqueue(EventBase eventBase)
        {
            if (eventBase == null)
            {
                return;
            }
            Enqueue(eventBase);
            CacheEvent(eventBase);
        }
        #endregion

        /// <summary>
        /// Runs each receiver's CleanUpData on the thread pool and waits for all of them; the
        /// receiver set is only read under the lock, the work itself runs outside it.
        /// </summary>
        public async Task CleanUpData(bool userChanged)
        {
            Logger.Debug($"{userChanged}");
            var tasks = new List<Task>();
            lock (_eventReceiver)
            {
                foreach (var eventReceiver in _eventReceiver)
                {
                    tasks.Add(Task.Run(() => eventReceiver.CleanUpData(userChanged)));
                }
            }
            await Task.WhenAll(tasks);
        }

        #region Event handling

        /// <summary>
        /// The receiver set is updated before the event is sent, so a newly registered receiver
        /// also gets its own registration event if it lists that type. Errors from receivers are
        /// logged instead of propagating.
        /// </summary>
        protected override async Task HandleQueuedObjectAsync(EventBase queuedObject)
        {
            if (queuedObject is EventReceiverChangedEvent eventReceiverChangedEvent)
            {
                UpdateEventReceiver(eventReceiverChangedEvent);
            }
            
            try
            {
                await SendEvent(queuedObject, queuedObject.EventType);
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }

        private void UpdateEventReceiver(EventReceiverChangedEvent eventReceiverChangedEvent)
        {
            var registerReceiver = eventReceiverChangedEvent.RegisterReceiver;
            var receiver = eventReceiverChangedEvent.EventReceiver;
            if (registerReceiver)
            {
                lock (_eventReceiver)
                {
                    _eventReceiver.Add(receiver);
                }
                // A newly added receiver at once gets the cached events for its types.
                SendCachedEvents(receiver);
            }
            else
            {
                lock (_eventReceiver)
                {
                    _eventReceiver.Remove(receiver);
                }
            }
        }

        /// <summary>
        /// Starts OnEventReceived on each matching receiver while holding the lock, then awaits
        /// them all outside it; with no match it completes at once.
        /// </summary>
        private async Task SendEvent(EventBase eventBase, EventType eventType)
        {
            var tasks = new List<Task>();
            lock (_eventReceiver)
            {
                foreach (var eventReceiver in _eventReceiver)
                {
                    if (eventReceiver.EventTypes.Contains(eventType))
                    {
                        tasks.Add(eventReceiver.OnEventReceived(eventBase));
                    }
                }
            }
            await Task.WhenAll(tasks);
        }

        private void CacheEvent(EventBase eventBase)
        {
            if (_cachedEvents.ContainsKey(eventBase.EventType))
            {
                _cachedEvents[eventBase.EventType] = eventBase;
            }
        }

        private void SendCachedEvents(IEventReceiver eventReceiver)
        {
            // Only types that have already received an event are replayed.
            foreach (var (key, value) in _cachedEvents.Where(cachedEvent => cachedEvent.Value != null))
            {
                if (eventReceiver.EventTypes.Contains(key))
                {
                    eventReceiver.OnEventReceived(value!);
                }
            }
        }

        #endregion

        #region Fields

        private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();
        #endregion
    }
}
