using CYTEREN.Domain.Models.Uci.Lists;

namespace CYTEREN.Domain.Models.Events;

/// <summary>
/// Carries one change to the voicemail list: a new entry, deleted ids and moved entries.
/// </summary>
public class UciVoicemailListChangedEvent : EventBase
{
   /// <summary>
   /// The new voice list entry.
   /// </summary>
   /// Maybe null if there were only deleted entries
   public UciVoiceListEntry? NewEntry { get; set; }

   public override EventType EventType => EventType.UciVoicemailListChangedEvent;
   public override EventTypeFilter EventFilter => EventTypeFilter.ListEvents;

   public List<string> DeletedEntryIds { get; set; }
   public List<UciVoiceListEntry> MovedEntries { get; set; }

   // No construction outside the assembly
   internal UciVoicemailListChangedEvent()
   {
      // Both lists start empty so consumers never need null checks.
      DeletedEntryIds = new List<string>();
      MovedEntries = new List<UciVoiceListEntry>();
   }
}
