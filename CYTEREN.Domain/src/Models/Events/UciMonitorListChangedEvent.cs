using CYTEREN.Domain.Models.Uci.Lists;

namespace CYTEREN.Domain.Models.Events;

/// <summary>
/// Carries one change to the monitor list, which uses voice list entries.
/// </summary>
public class UciMonitorListChangedEvent : EventBase
{
   /// <summary>
   /// The new voice list entry.
   /// </summary>
   /// Maybe null if there were only deleted entries
   public UciVoiceListEntry? NewEntry { get; set; }

   public override EventType EventType => EventType.UciMonitorListChangedEvent;
   public override EventTypeFilter EventFilter => EventTypeFilter.ListEvents;

   public List<string> DeletedEntryIds { get; set; }

   // No construction outside the assembly
   internal UciMonitorListChangedEvent()
   {
      // Starts with an empty list so consumers never see null for deleted ids.
      DeletedEntryIds = new List<string>();
   }
}
