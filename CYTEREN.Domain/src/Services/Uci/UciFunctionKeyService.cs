/*
 * Mirrors the user's function keys from the server into an observable DynamicData list, and
 * forwards key presses and per-key queries to the server. Every change to the list goes through
 * Enqueue. The constructor starts the queue and asks for a first load, a login queues a reload, a
 * logout queues a clear, and each change notice queues a reload. Key state notices do not reload;
 * they find the key by id in the current list and let that key update itself. The query methods
 * build new C# lists from the server's Java lists and skip entries of an unexpected type.
 */
using DynamicData;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Uci.FunctionKeys;
using CYTEREN.Domain.Models.Uci.Redirect;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using List = java.util.List;

namespace CYTEREN.Domain.Services.Uci;

/// <summary>
/// The function keys of the user. They are read at each login and again whenever the server
/// reports that they changed; a logout empties them. A key's new state updates the key in place.
/// Requests run on the thread pool; a failure is logged and gives an empty result.
/// </summary>
public class UciFunctionKeyService : UciService<UciFunctionKeyEvents, UciFunctionKeyRequests>, IUciFunctionKeyService,
    UciFunctionKeyEvents
{
    /// <summary>
    /// LoadFunctionKeysAsync replaces the items in a single Edit, so subscribers see each reload as
    /// one clear-and-add change set.
    /// </summary>
    private readonly ISourceList<UciFunctionKey> _functionKeys = new SourceList<UciFunctionKey>();

    public UciFunctionKeyService(IUciConnectionService? uciConnectionService = null, IEventService? eventService = null,
        string? agentName = null)
        : base(uciConnectionService, eventService, agentName)
    {
        // The first load is queued at construction. If Requests is not available yet, that load
        // does nothing, and the load queued by OnConnect fills the list.
        BeginQueueing();
        Enqueue(LoadFunctionKeysAsync);
    }

    public IObservable<IChangeSet<UciFunctionKey>> Connect() => _functionKeys.Connect();

    public async Task PressKeyAsync(string functionKeyId, string data)
    {
        await Task.Run(() =>
        {
            try
            {
                // Null or empty data sends no arguments; otherwise the data is the single
                // argument, so "42" becomes a one-element array.
                Requests?.pressKey(functionKeyId, string.IsNullOrEmpty(data) ? Array.Empty<object>() : new object[] { data });
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        });
    }

    public async Task<List<UciRedirectSetting>> GetRedirectionSettingsForKeyAsync(string? functionKeyId)
    {
        return await Task.Run(() =>
        {
            var result = new List<UciRedirectSetting>();
            // A null or empty key id returns an empty list without asking the server.
            if (string.IsNullOrEmpty(functionKeyId))
            {
                return result;
            }

            try
            {
                var redirectSettings = Requests?.getRedirectSettingsForKey(functionKeyId);
                for (var i = 0; i < (redirectSettings?.size() ?? 0); i++)
                {
                    if (redirectSettings!.get(i) is RedirectSetting redirectSetting)
                    {
                        result.Add(new UciRedirectSetting(redirectSetting));
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }

            return result;
        });
    }

    public async Task<List<UciCallInfo>> GetCallInfoForKeyAsync(string functionKeyId)
    {
        return await Task.Run(() =>
        {
            var result = new List<UciCallInfo>();
            try
            {
                var callInfos = Requests?.getCallInfoForKey(functionKeyId);
                for (var i = 0; i < (callInfos?.size() ?? 0); i++)
                {
                    if (callInfos!.get(i) is CallInfo callInfo)
                    {
                        result.Add(new UciCallInfo(callInfo));
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }

            return result;
        });
    }

    public void receiveFunctionKeyState(FunctionKey functionKey)
    {
        Enqueue(() =>
        {
            // A state for a key that is not in the list is dropped. A matching key is changed in
            // place, so the source list records no add or remove.
            _functionKeys.Items.FirstOrDefault(uciFunctionKey => uciFunctionKey.Id == functionKey.getId())
                ?.UpdateFunctionKey(functionKey);
            return Task.CompletedTask;
        });
    }

    /// <summary>
    /// The keys are read anew from the server.
    /// </summary>
    public void functionKeysChanged(List functionKeys)
    {
        // The list passed in is not used.
        Enqueue(LoadFunctionKeysAsync);
    }

    /// <summary>
    /// This service starts no searches.
    /// </summary>
    public void functionKeySearchTerminates(string searchId)
    {
        Logger.Debug($"Search {searchId} terminated");
    }

    protected override void OnConnect()
    {
        base.OnConnect();
        Enqueue(LoadFunctionKeysAsync);
    }

    protected override void OnDisconnect()
    {
        base.OnDisconnect();
        // Clearing goes through the queue, like every other change to the list in this class.
        Enqueue(() =>
        {
            _functionKeys.Clear();
            return Task.CompletedTask;
        });
    }

    private async Task LoadFunctionKeysAsync()
    {
        // Without Requests the load is skipped and the list is left as it is.
        if (Requests is not { } requests)
        {
            return;
        }

        try
        {
            // Only the server call runs on the thread pool; the wrappers are built and the list is
            // replaced after the await.
            var functionKeys = await Task.Run(requests.getFunctionKeys);
            var uciFunctionKeys = new List<UciFunctionKey>();
            for (var i = 0; i < (functionKeys?.size() ?? 0); i++)
            {
                if (functionKeys!.get(i) is FunctionKey functionKey)
                {
                    uciFunctionKeys.Add(new UciFunctionKey(functionKey, string.Empty, this));
                }
            }

            // Clearing and adding happen in one Edit, so subscribers never see an empty list
            // between the two steps.
            _functionKeys.Edit(list =>
            {
                list.Clear();
                list.AddRange(uciFunctionKeys);
            });
        }
        catch (Exception e)
        {
            // On failure the previous keys stay in the list.
            Logger.Error(e);
        }
    }

    public override void Dispose()
    {
        _functionKeys.Dispose();
        base.Dispose();
    }
}
