using CYTEREN.Domain.Models.Uci.Lists;

namespace CYTEREN.Domain.Models.Events;

/// <summary>
/// Carries one change to the call list: a new entry, an updated entry, deleted ids, or a mix of
/// these.
/// </summary>
public class UciCallListChangedEvent : EventBase
{
   /// <summary>
   /// The new call list entry.
   /// </summary>
   /// Maybe null if there were only deleted entries
   public UciCallListEntry? NewEntry { get; set; }
   /// <summary>
   /// An updated version of an existing list entry.
   /// </summary>
   public UciCallListEntry? UpdatedEntry { get; set; }

   public override EventType EventType => EventType.UciCallListChangedEvent;
   public override EventTypeFilter EventFilter => EventTypeFilter.ListEvents;

   public List<string> DeletedEntryIds { get; set; }

   // No construction outside the assembly
   internal UciCallListChangedEvent() 
   {
      // Starts with an empty list so consumers can iterate deleted ids without a null check.
      DeletedEntryIds = new List<string>();
   }
}
