using NLog;
using SolvaRia.Utils.Utils;
using Splat;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;

namespace CYTEREN.Domain.Services.Uci;

/// <summary>
/// Base of the UCI services. While the UCI connection is logged in, Requests holds the request
/// object of TRequests, and a service that implements TEvents is subscribed to those server
/// events. The connection is followed through UciConnectionStateEvent; OnConnect and OnDisconnect
/// run on each change. Work queued with Enqueue runs in order once the derived service has called
/// BeginQueueing.
/// </summary>
public abstract class UciService<TEvents, TRequests> : AsyncQueue<Func<Task>>, IEventReceiver
    where TEvents : class
    where TRequests : class
{
    protected readonly Logger Logger;

    protected IUciConnectionService? UciConnectionService { get; }

    protected IEventService? EventService { get; }

    protected string? AgentName { get; }

    /// <summary>
    /// Null while not logged in.
    /// </summary>
    protected TRequests? Requests { get; private set; }

    protected bool IsConnected { get; private set; }

    public List<EventTypeFilter> EventTypeFilters { get; } = new() { EventTypeFilter.ConnectionEvents };

    public List<EventType> EventTypes { get; } = new() { EventType.UciConnectionStateEvent };

    protected UciService(IUciConnectionService? uciConnectionService, IEventService? eventService, string? agentName)
    {
        AgentName = agentName;
        Logger = LogManager.GetLogger(string.IsNullOrEmpty(agentName) ? GetType().FullName : $"{GetType().FullName}.{agentName}");
        UciConnectionService = uciConnectionService ?? Locator.Current.GetService<IUciConnectionService>();
        EventService = eventService ?? Locator.Current.GetService<IEventService>();

        // A service made after the login takes the connection at once; OnConnect of the derived
        // service is not called from here, since its constructor has not run yet.
        if (UciConnectionService?.ConnectionState == UciConnectionState.ConnectionStateLoggedIn)
        {
            Connect();
        }

        EventService?.Register(this);
    }

    public virtual Task OnEventReceived(EventBase eventBase)
    {
        if (eventBase is UciConnectionStateEvent uciConnectionStateEvent)
        {
            if (uciConnectionStateEvent.UciConnected)
            {
                OnConnect();
            }
            else if (IsConnected)
            {
                OnDisconnect();
            }
        }

        return Task.CompletedTask;
    }

    public virtual void CleanUpData(bool userChanged)
    {
    }

    protected override async Task HandleQueuedObjectAsync(Func<Task> queuedObject)
    {
        await queuedObject();
    }

    /// <summary>
    /// Takes the request object and subscribes the server events.
    /// </summary>
    protected virtual void OnConnect()
    {
        Connect();
    }

    /// <summary>
    /// Drops the request object and the event subscription.
    /// </summary>
    protected virtual void OnDisconnect()
    {
        if (this is TEvents listener)
        {
            UciConnectionService?.UnsubscribeEvents(listener);
        }

        Requests = null;
        IsConnected = false;
    }

    protected bool IsPermissionGranted(string permission)
    {
        return UciConnectionService?.IsPermissionGranted(permission) ?? false;
    }

    /// <summary>
    /// Runs a request on the thread pool; without a connection it does nothing, and a failure is logged.
    /// </summary>
    protected async Task RunAsync(Action<TRequests> request)
    {
        await Task.Run(() =>
        {
            try
            {
                if (Requests is { } requests)
                {
                    request(requests);
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        });
    }

    private void Connect()
    {
        // A repeated login notice (after the client reconnected) subscribes anew, not twice.
        if (IsConnected && this is TEvents subscribedListener)
        {
            UciConnectionService?.UnsubscribeEvents(subscribedListener);
        }

        Requests = UciConnectionService?.GetRequests<TRequests>();
        IsConnected = Requests != null;
        if (this is TEvents listener && IsConnected && UciConnectionService?.SubscribeEvents(listener) != true)
        {
            Logger.Warn($"Events {typeof(TEvents).Name} not subscribed");
        }
    }

    public override void Dispose()
    {
        EventService?.Unregister(this);
        base.Dispose();
    }
}
