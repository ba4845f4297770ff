using CYTEREN.Domain.Services.Events.Interfaces;

namespace CYTEREN.Domain.Models.Events;

/// <summary>
/// Queued by the event service itself when a receiver registers or unregisters, so that the set
/// of receivers changes in order with the other events.
/// </summary>
public class EventReceiverChangedEvent : EventBase
{
   public override EventType EventType => EventType.EventReceiverChangedEvent;
   public override EventTypeFilter EventFilter => EventTypeFilter.InternalEvents;

   public IEventReceiver EventReceiver { get; }
   public bool RegisterReceiver { get; }

   public EventReceiverChangedEvent(IEventReceiver eventReceiver, bool registerReceiver)
   {
      EventReceiver = eventReceiver;
      RegisterReceiver = registerReceiver;
   }
}
