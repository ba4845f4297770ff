namespace CYTEREN.Domain.Models.Events;

/// <summary>
/// The group an event belongs to.
/// </summary>
public enum EventTypeFilter
{
   InternalEvents,
   ConnectionEvents,
   CallEvents,
   ListEvents,
   AudioEvents,
   HardwareEvents,
   OwnStateAndSettingsEvents
}
