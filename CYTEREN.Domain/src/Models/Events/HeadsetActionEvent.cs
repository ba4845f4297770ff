using SolvaRia.Headsets.Headsets;

namespace CYTEREN.Domain.Models.Events;

/// <summary>
/// A button pressed on a headset, with the call it belongs to (-1 for none) and dialled digits.
/// </summary>
public class HeadsetActionEvent : EventBase
{
   public override EventType EventType => EventType.HeadsetActionEvent;
   public override EventTypeFilter EventFilter => EventTypeFilter.HardwareEvents;

   public HeadsetAction HeadsetAction { get; set; }
   public int PjCallId { get; set; }
   public string? Digits { get; set; }
}
