/*
 * Carries a message-waiting indication with the new-message count and the mailbox id and name as a
 * list event; only this assembly constructs it.
 */
namespace CYTEREN.Domain.Models.Events;

public class UciMessageWaitingEvent : EventBase
{
   public string? MessageWaitingIndication { get; set; }
   public int NewMessagesCount { get; set; }
   public string? VoiceMailboxId { get; set; }
   public string? VoiceMailboxName { get; set; }

   public override EventType EventType => EventType.UciMessageWaitingEvent;
   public override EventTypeFilter EventFilter => EventTypeFilter.ListEvents;

   // No construction outside the assembly
   internal UciMessageWaitingEvent()
   { }
}
