/*
 * Carries a ConferenceCall as a call event; nothing here checks the value for null.
 */
using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.Domain.Models.Events;

public class UciConferenceCallStateEvent : EventBase
{
   public override EventType EventType => EventType.UciConferenceCallStateEvent;
   public override EventTypeFilter EventFilter => EventTypeFilter.CallEvents;

   public ConferenceCall ConferenceCall { get; set; }
}
