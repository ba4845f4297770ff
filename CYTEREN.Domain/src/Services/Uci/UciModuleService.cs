/*
 * Mirrors the user's server modules into an observable DynamicData list, and switches a module on
 * or off. A load reads the module instances, subscribes for their states and keeps, for each
 * module, the state the subscription returns. Loads run at construction, at login and when the
 * server drops the subscriptions. State notices replace or add one module by id, and removal
 * notices drop one; both are queued through Enqueue, like the clearing at logout.
 * TrySetModuleState only sends the request, and the list changes when the server reports the new
 * state.
 */
using DynamicData;
using CYTEREN.Domain.Models.Uci.Module;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Utils;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using List = java.util.List;

namespace CYTEREN.Domain.Services.Uci;

/// <summary>
/// The server modules of the user. At each login they are read and subscribed, so that the server
/// reports each change of state; a logout empties the list. A changed module replaces the old one
/// in the list.
/// </summary>
public class UciModuleService : UciService<UciModuleInstanceEvents, UciModuleInstanceRequests>, IUciModuleService,
    UciModuleInstanceEvents
{
    private readonly ISourceList<UciModule> _modules = new SourceList<UciModule>();

    public UciModuleService(IUciConnectionService? uciConnectionService = null, IEventService? eventService = null,
        string? agentName = null)
        : base(uciConnectionService, eventService, agentName)
    {
        BeginQueueing();
        Enqueue(LoadModulesAsync);
    }

    public IObservable<IChangeSet<UciModule>> Connect() => _modules.Connect();

    public async Task<bool> TrySetModuleState(string moduleId, bool isActive)
    {
        return await Task.Run(() =>
        {
            try
            {
                // Returns false when no Requests are available; true means only that the request
                // went out without an exception.
                if (Requests is not { } requests)
                {
                    return false;
                }

                // The request takes a list of ids, so the single id is wrapped in a one-element
                // Java linked list.
                requests.setModuleInstanceState(UciUtils.ConvertToJavaLinkedList(new[] { moduleId }),
                    java.lang.Boolean.valueOf(isActive));
                return true;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return false;
            }
        });
    }

    public void moduleInstanceStateChanged(ModuleInstance moduleInstance)
    {
        // The module is wrapped before queuing, so the queued step holds only the C# copy.
        var uciModule = new UciModule(moduleInstance);
        Enqueue(() =>
        {
            _modules.Edit(list =>
            {
                // FindIndex needs a List, so the items are copied. For example, with ids [a, b] a
                // state for b replaces index 1, while a state for c is appended.
                var index = list.ToList().FindIndex(module => module.Id == uciModule.Id);
                if (index < 0)
                {
                    list.Add(uciModule);
                }
                else
                {
                    list[index] = uciModule;
                }
            });
            return Task.CompletedTask;
        });
    }

    public void moduleInstanceRemoved(string moduleInstanceId)
    {
        Enqueue(() =>
        {
            _modules.Edit(list =>
            {
                // An id that is not in the list is ignored.
                var module = list.FirstOrDefault(module => module.Id == moduleInstanceId);
                if (module != null)
                {
                    list.Remove(module);
                }
            });
            return Task.CompletedTask;
        });
    }

    /// <summary>
    /// The server dropped the subscriptions; they are made anew.
    /// </summary>
    public void moduleSubscriptionsTerminated()
    {
        Enqueue(LoadModulesAsync);
    }

    protected override void OnConnect()
    {
        base.OnConnect();
        Enqueue(LoadModulesAsync);
    }

    protected override void OnDisconnect()
    {
        base.OnDisconnect();
        Enqueue(() =>
        {
            _modules.Clear();
            return Task.CompletedTask;
        });
    }

    private async Task LoadModulesAsync()
    {
        if (Requests is not { } requests)
        {
            return;
        }

        try
        {
            var modules = await Task.Run(() =>
            {
                var moduleInstances = Convert(requests.getModuleInstances());
                // With no modules, nothing is subscribed and the list becomes empty.
                if (moduleInstances.Count == 0)
                {
                    return moduleInstances;
                }

                // The subscription answers with the current states of the subscribed modules.
                var subscribed = Convert(requests.subscribeForModuleInstanceState(
                    UciUtils.ConvertToJavaLinkedList(moduleInstances.Select(module => module.Id))));
                // The order follows getModuleInstances, and a module missing from the subscription
                // answer keeps the state read first; for example, instances [a, b] with subscribed
                // [b'] give [a, b'].
                return moduleInstances.Select(module => subscribed.FirstOrDefault(state => state.Id == module.Id) ?? module).ToList();
            });

            _modules.Edit(list =>
            {
                list.Clear();
                list.AddRange(modules);
            });
        }
        catch (Exception e)
        {
            // On failure the old list stays.
            Logger.Error(e);
        }
    }

    private static List<UciModule> Convert(List? moduleInstances)
    {
        var result = new List<UciModule>();
        for (var i = 0; i < (moduleInstances?.size() ?? 0); i++)
        {
            if (moduleInstances!.get(i) is ModuleInstance moduleInstance)
            {
                result.Add(new UciModule(moduleInstance));
            }
        }

        return result;
    }

    public override void Dispose()
    {
        _modules.Dispose();
        base.Dispose();
    }
}
