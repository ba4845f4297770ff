namespace CYTEREN.Domain.Models.Events;

/// <summary>
/// Audio state of a call of the own phone; a PjCallId of -1 means no call.
/// </summary>
public class AudioStateEvent : EventBase
{
   public override EventType EventType => EventType.AudioStateEvent;
   public override EventTypeFilter EventFilter => EventTypeFilter.AudioEvents;

   public PhoneAudioState PhoneAudioState { get; set; }
   public int PjCallId { get; set; } = -1;
   public string? PeerNumber { get; set; }
   public string? PeerName { get; set; }
}
