namespace CYTEREN.Domain.Models.Events;

/// <summary>
/// Reports whether the REST connection to the phone server is up.
/// </summary>
public class RestConnectionStateEvent : EventBase
{
   public bool RestConnected { get; set; }

   public override EventType EventType => EventType.RestConnectionStateEvent;
   public override EventTypeFilter EventFilter => EventTypeFilter.ConnectionEvents;
}
