using CYTEREN.Domain.Models.Uci.Lists;

namespace CYTEREN.Domain.Models.Events;

/// <summary>
/// Carries one change to the fax list: a new entry, deleted ids and moved entries.
/// </summary>
public class UciFaxListChangedEvent : EventBase
{
   /// <summary>
   /// The new fax list entry.
   /// </summary>
   /// Maybe null if there were only deleted entries
   public UciFaxListEntry? NewEntry { get; set; }

   public override EventType EventType => EventType.UciFaxListChangedEvent;
   public override EventTypeFilter EventFilter => EventTypeFilter.ListEvents;

   public List<string> DeletedEntryIds { get; set; }
   public List<UciFaxListEntry> MovedEntries { get; set; }

   // No construction outside the assembly
   internal UciFaxListChangedEvent()
   {
      // Both lists start empty so a change that has only a new entry still has non-null
      // collections.
      DeletedEntryIds = new List<string>();
      MovedEntries = new List<UciFaxListEntry>();
   }
}
