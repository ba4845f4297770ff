using CYTEREN.Domain.Models.Events;

namespace CYTEREN.Domain.Services.Events.Interfaces;

/// <summary>
/// Receives the events of the kinds in EventTypes from the event service.
/// </summary>
public interface IEventReceiver
{
    List<EventTypeFilter> EventTypeFilters { get; }

    List<EventType> EventTypes { get; }

    Task OnEventReceived(EventBase eventBase);

    /// <summary>
    /// Drops the data of the session at logout.
    /// </summary>
    void CleanUpData(bool userChanged);
}
