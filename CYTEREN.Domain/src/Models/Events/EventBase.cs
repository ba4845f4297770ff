namespace CYTEREN.Domain.Models.Events;

/// <summary>
/// Base of every event that goes through the event service. The event service delivers an event
/// to the receivers that list its EventType; EventFilter sorts the event into a group.
/// </summary>
public abstract class EventBase
{
   public abstract EventType EventType { get; }
   public abstract EventTypeFilter EventFilter { get; }
}
