/*
 * Base for paged lists held in a DynamicData SourceList; subclasses supply pages through
 * GetEntriesAsync and consumers watch changes through Connect. Load does its work inside a
 * delegate placed on the inherited AsyncQueue, which HandleQueuedObjectAsync simply awaits, so
 * clearing, fetching and offset updates happen within one queued step. The instance registers
 * itself for events: losing the login clears the list, and regaining it enqueues a reload with the
 * last filter. ListFilter and StartOffset are the paging state that subclasses read inside
 * GetEntriesAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DynamicData;
using NLog;
using SolvaRia.Utils.Utils;
using Splat;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;

namespace CYTEREN.Domain.Services.Various.Proxies;

public abstract class ListService<TModel, TFilter> : AsyncQueue<Func<Task>>, IEventReceiver where TFilter : ListFilter
{
    protected readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    private readonly IEventService _eventService;
    private readonly IUciGroupService _uciGroupService;

    protected ListService(IUciConnectionService? uciConnectionService = null, IEventService? eventService = null, IUciGroupService? uciGroupService = null)
    {
        // The connection service is only read once for the initial login state, so it is not kept
        // in a field.
        uciConnectionService ??= Locator.Current.GetService<IUciConnectionService>();
        _eventService = eventService ?? Locator.Current.GetService<IEventService>()!;
        _uciGroupService = uciGroupService ?? Locator.Current.GetService<IUciGroupService>()!;

        // Sofort den UCI-Status aus der bestehenden Verbindung laden
        UciConnected = uciConnectionService?.ConnectionState == UciConnectionState.ConnectionStateLoggedIn;
        BeginQueueing();
        _eventService?.Register(this);
    }

    protected ISourceList<TModel> List { get; } = new SourceList<TModel>();

    protected abstract TFilter DefaultFilter { get; }

    public List<EventTypeFilter> EventTypeFilters { get; } = [];

    /// <summary>
    /// Starts with connection-state events only; subclasses append their own types in their
    /// constructors.
    /// </summary>
    public List<EventType> EventTypes { get; } = [EventType.UciConnectionStateEvent];

    protected abstract Task<List<TModel>> GetEntriesAsync();

    protected TFilter? ListFilter { get; set; }

    /// <summary>
    /// Offset of the next page: reset to 0 on reload and raised by RequestCount after each fetch.
    /// With RequestCount 50, a reload fetches from 0, the next load from 50 and the one after from
    /// 100.
    /// </summary>
    protected int StartOffset { get; private set; }

    protected bool UciConnected { get; private set; }

    public virtual Task OnEventReceived(EventBase eventBase)
    {
        switch (eventBase.EventType)
        {
            case EventType.UciConnectionStateEvent:
                HandleUciConnectionState((UciConnectionStateEvent)eventBase);
                break;
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Drops all entries but leaves ListFilter and StartOffset unchanged.
    /// </summary>
    public void CleanUpData(bool userChanged) => List.Clear();

    protected override async Task HandleQueuedObjectAsync(Func<Task> queuedObject) => await queuedObject();

    public IObservable<IChangeSet<TModel>> Connect() => List.Connect();

    public void Load(TFilter listFilter, bool reload)
    {
        // While logged out nothing is fetched; a reload only stores its filter, so the reload that
        // runs after the next login uses it.
        if (!UciConnected)
        {
            if (listFilter != default && reload)
            {
                ListFilter = listFilter;
            }
            return;
        }

        Logger.Trace(reload ? "Enqueue reload list" : "Enqueue load list");

        Enqueue(async () =>
        {
            Logger.Trace(reload ? "Execute reload list" : "Execute load list");

            if (reload)
            {
                if (listFilter != default)
                {
                    ListFilter = listFilter;
                }

                List.Clear();
                StartOffset = 0;
            }

            // The first load without any stored filter falls back to the subclass default.
            ListFilter ??= DefaultFilter;

            var entries = await GetEntriesAsync();

            // Advances by the requested count, not by the number of entries that came back.
            StartOffset += ListFilter.RequestCount;

            List.AddRange(entries);
        });
    }

    public override void Dispose()
    {
        List?.Dispose();

        _eventService.Unregister(this);
        base.Dispose();
    }

    protected string GetGroupName(string? groupId)
    {
        // Null or empty ids give an empty name without calling the group service.
        return string.IsNullOrEmpty(groupId) ? string.Empty : _uciGroupService.GetCachedGroupNameFromId(groupId);
    }

    private void HandleUciConnectionState(UciConnectionStateEvent eventBase)
    {
        // True only on a logged-out to logged-in transition, so repeated "connected" events do not
        // trigger reloads.
        var loginChanged = eventBase.UciConnected && !UciConnected;

        // Sofort den UCI-Status setzen, dann Datenbereinigung
        UciConnected = eventBase.UciConnected;

        if (!UciConnected)
        {
            List.Clear();
        }

        if (!loginChanged)
        {
            return;
        }

        // ListFilter may still be null here; Load then keeps it as is, and the queued work
        // substitutes DefaultFilter.
        Load(ListFilter!, true);
    }
}
