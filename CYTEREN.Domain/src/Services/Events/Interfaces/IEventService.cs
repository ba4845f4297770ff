using CYTEREN.Domain.Models.Events;

namespace CYTEREN.Domain.Services.Events.Interfaces;

/// <summary>
/// Hands queued events to the registered receivers, in queue order.
/// </summary>
public interface IEventService
{
    void Enqueue(EventBase eventBase);

    void Register(IEventReceiver eventReceiver);

    void Unregister(IEventReceiver eventReceiver);

    Task CleanUpData(bool userChanged);
}
