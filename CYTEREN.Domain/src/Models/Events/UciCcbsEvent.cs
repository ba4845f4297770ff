/*
 * Carries a CcbsCall as a call event; the value is assigned through its setter.
 */
using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.Domain.Models.Events;

public class UciCcbsEvent : EventBase
{
   public override EventType EventType => EventType.UciCcbsEvent;
   public override EventTypeFilter EventFilter => EventTypeFilter.CallEvents;

   public CcbsCall CcbsCall { get; set; }
}
