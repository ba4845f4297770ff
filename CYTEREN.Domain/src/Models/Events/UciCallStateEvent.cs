/*
 * Carries a Call as a call event; the Call is assigned through its setter, since no constructor
 * sets it.
 */
using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.Domain.Models.Events;

public class UciCallStateEvent : EventBase
{
   public override EventType EventType => EventType.UciCallStateEvent;
   public override EventTypeFilter EventFilter => EventTypeFilter.CallEvents;

   public Call Call { get; set; }
}
