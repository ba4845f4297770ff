/*
 * Every load, and every event that touches settings, agents or calls, except the full settings
 * list, goes onto the service's work queue. They apply in order with the login and logout
 * handlers. Full settings lists and statistics events are applied at once under the lock. _lock
 * guards all four collections. The agent and call lists of a queue stay the same objects until
 * Dispose, so a subscriber from ConnectAgents or ConnectCalls keeps receiving changes across
 * logouts and logins. Inside the service queues are keyed by account id, and GetQueueId translates
 * to the server's setting id only when a request is sent.
 */
using System.Reactive.Linq;
using DynamicData;
using CYTEREN.Domain.Models.Uci.IQueue;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using Integer = java.lang.Integer;
using JavaUciQueueCall = de.cyteren.integration.uci.java.v30.types.UciQueueCall;
using List = java.util.List;
using UciQueueCall = CYTEREN.Domain.Models.Uci.IQueue.UciQueueCall;

namespace CYTEREN.Domain.Services.Uci;

/// <summary>
/// The queues of the user. The queue settings and the waiting calls are read at each login; the
/// statistics and agents of a queue are read when first asked for. All of them follow the server's
/// queue events, and the objects handed out are updated in place. The server's requests name a
/// queue by its setting id, the service's callers by its account id; the service maps between them.
/// A logout empties everything.
/// </summary>
public class UciQueueService : UciService<UciQueueEvents, UciQueueRequests>, IUciQueueService, UciQueueEvents
{
    /// <summary>
    /// Public getters, event callbacks and queued work all take this lock before touching the
    /// settings reference, the dictionaries or the SourceLists in them.
    /// </summary>
    private readonly object _lock = new();
    /// <summary>
    /// The list is replaced whole on each change rather than edited, so a copy handed out earlier
    /// never shifts. Lookups on it map account ids to setting ids and back.
    /// </summary>
    private List<UciQueueSetting> _queueSettings = new();
    /// <summary>
    /// Only queues that someone has asked for have an entry, and statistics events for other queues
    /// are dropped. A logout removes every entry, so a later GetUciQueueStatistics makes and loads
    /// a fresh object.
    /// </summary>
    private readonly Dictionary<int, UciQueueStatistics> _statisticsByQueue = new();
    /// <summary>
    /// An entry appears on the first ConnectAgents for a queue. Logout only empties it, so it is
    /// never removed before Dispose.
    /// </summary>
    private readonly Dictionary<int, SourceList<UciQueueAgent>> _agentsByQueue = new();
    /// <summary>
    /// Filled for any queue a call arrives for, whether or not anyone asked for it, since GetCalls
    /// adds entries on demand.
    /// </summary>
    private readonly Dictionary<int, SourceList<UciQueueCall>> _callsByQueue = new();

    public UciQueueService(IUciConnectionService? uciConnectionService = null, IEventService? eventService = null, string? agentName = null)
        : base(uciConnectionService, eventService, agentName)
    {
        // Starts running queued work. LoadAsync reads data only if the base constructor already
        // took a logged-in connection; otherwise it returns at once and the load queued by
        // OnConnect does the work.
        BeginQueueing();
        Enqueue(LoadAsync);
    }

    public List<UciQueueSetting> GetUciQueueSettings()
    {
        lock (_lock)
        {
            // A copy, so the caller cannot change the service's list and does not see later
            // replacements.
            return _queueSettings.ToList();
        }
    }

    public UciQueueStatistics GetUciQueueStatistics(int queueAccountId)
    {
        lock (_lock)
        {
            if (_statisticsByQueue.TryGetValue(queueAccountId, out var statistics))
            {
                return statistics;
            }

            // The first request for a queue gets an empty object at once, and its load is queued.
            // The same object is later filled in place by that load or by statistics events, so
            // the values appear only after that.
            statistics = new UciQueueStatistics();
            _statisticsByQueue[queueAccountId] = statistics;
            Enqueue(() => LoadStatisticsAsync(queueAccountId));
            return statistics;
        }
    }

    public IObservable<IChangeSet<UciQueueAgent>> ConnectAgents(int queueAccountId)
    {
        lock (_lock)
        {
            if (!_agentsByQueue.TryGetValue(queueAccountId, out var agents))
            {
                // The list is created and registered before its load is queued, so a subscriber
                // connected below receives the initial fill as a change set.
                agents = new SourceList<UciQueueAgent>();
                _agentsByQueue[queueAccountId] = agents;
                Enqueue(() => LoadAgentsAsync(queueAccountId));
            }

            return agents.Connect();
        }
    }

    public IObservable<IChangeSet<UciQueueCall>> ConnectCalls(int queueAccountId)
    {
        lock (_lock)
        {
            // GetCalls must run under the lock. Calls of the queue may already be present from
            // LoadAsync even if nobody was connected, and Connect hands them to the new subscriber
            // first.
            return GetCalls(queueAccountId).Connect();
        }
    }

    public async Task GrabQueueCallAsync(int queueAccountId, string phoneId, string callId)
    {
        // Runs the blocking request on the thread pool, outside the work queue. Without a
        // connection nothing is sent, and a failure is only logged, so the returned task always
        // completes normally.
        await Task.Run(() =>
        {
            try
            {
                Logger.Trace($"Grab call {callId} of queue {queueAccountId} on phone '{phoneId}'");
                // The server takes the setting id. An account id with no known setting is passed
                // through unchanged.
                Requests?.grabQueueCaller(GetQueueId(queueAccountId), callId, phoneId);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        });
    }

    #region UciQueueEvents

    public void queueSettingsChanged(List queueSettings)
    {
        // Conversion runs outside the lock; only the reference swap is guarded.
        var uciQueueSettings = ConvertQueueSettings(queueSettings);
        lock (_lock)
        {
            _queueSettings = uciQueueSettings;
        }
    }

    public void queueSettingChanged(Integer queueId)
    {
        if (queueId == null)
        {
            return;
        }

        // Only this one setting is reloaded, through the queue; the id is passed to the server as
        // it came.
        Enqueue(() => LoadQueueSettingAsync(queueId.intValue()));
    }

    public void queueAgentStateChanged(QueueAgentState agentState)
    {
        if (agentState == null)
        {
            return;
        }

        // Queued so that agent updates apply in order with agent reloads and with the clearing at
        // logout.
        Enqueue(() =>
        {
            UpdateAgent(agentState);
            return Task.CompletedTask;
        });
    }

    public void queueAgentChangedEvent(Integer id)
    {
        // ReloadAgents maps the id to an account id and reloads only if someone watches that
        // queue's agents.
        ReloadAgents(id);
    }

    public void queueGroupChangedEvent(bool state, Integer id)
    {
        Logger.Debug($"Queue group {id}: {state}");
        ReloadAgents(id);
    }

    public void queueCallEvent(JavaUciQueueCall queueCall)
    {
        if (queueCall == null)
        {
            return;
        }

        Enqueue(() =>
        {
            // Queued like agent updates, so call events apply in arrival order and after any agent
            // load queued before them.
            UpdateCall(queueCall);
            return Task.CompletedTask;
        });
    }

    public void queueCallChangedIdEvent(string oldId, string newId)
    {
        Enqueue(() =>
        {
            lock (_lock)
            {
                // The event names no queue, so every queue is searched, and each matching entry
                // gets the new id.
                foreach (var call in _callsByQueue.Values.SelectMany(calls => calls.Items).Where(call => call.CallId == oldId))
                {
                    call.UpdateCallId(newId);
                }
            }

            return Task.CompletedTask;
        });
    }

    public void queueStatisticsEvent(QueueStatistics statistics)
    {
        if (statistics == null)
        {
            return;
        }

        lock (_lock)
        {
            // The event carries the account id, so no mapping is needed, and statistics of queues
            // nobody asked for are ignored.
            if (_statisticsByQueue.TryGetValue(statistics.getAccountId(), out var uciQueueStatistics))
            {
                uciQueueStatistics.Update(statistics);
            }
        }
    }

    #endregion

    protected override void OnConnect()
    {
        base.OnConnect();
        // After each login, including a repeated one, settings, calls and every watched queue are
        // read again.
        Enqueue(LoadAsync);
    }

    protected override void OnDisconnect()
    {
        base.OnDisconnect();
        // The clearing is queued behind any pending load, so a load queued before the logout
        // finishes before the lists are emptied.
        Enqueue(() =>
        {
            lock (_lock)
            {
                // Statistics entries are dropped, while the agent and call lists are only emptied,
                // so their subscribers stay connected for the next login.
                _queueSettings = new List<UciQueueSetting>();
                _statisticsByQueue.Clear();
                foreach (var agents in _agentsByQueue.Values)
                {
                    agents.Clear();
                }

                foreach (var calls in _callsByQueue.Values)
                {
                    calls.Clear();
                }
            }

            return Task.CompletedTask;
        });
    }

    /// <summary>
    /// Reads the queue settings and the waiting calls, then the statistics and agents of the queues
    /// that were already asked for.
    /// </summary>
    private async Task LoadAsync()
    {
        // Without a connection there is nothing to read; the load queued at the next login does
        // it.
        if (Requests is not { } requests)
        {
            return;
        }

        try
        {
            // Goes through the event handler, so a login load and a settings event store the list
            // the same way.
            queueSettingsChanged(await Task.Run(requests.getQueueSettings));

            var queueCalls = await Task.Run(requests.getQueueCalls);
            // A null answer counts as empty, and items of other types are skipped.
            for (var i = 0; i < (queueCalls?.size() ?? 0); i++)
            {
                if (queueCalls!.get(i) is JavaUciQueueCall queueCall)
                {
                    UpdateCall(queueCall);
                }
            }
        }
        catch (Exception e)
        {
            // A failed settings or calls read still lets the statistics and agents below load;
            // GetQueueId then falls back to account ids.
            Logger.Error(e);
        }

        // The keys are copied under the lock and loaded outside it, since each load awaits a
        // request.
        List<int> statisticsQueues;
        List<int> agentsQueues;
        lock (_lock)
        {
            statisticsQueues = _statisticsByQueue.Keys.ToList();
            agentsQueues = _agentsByQueue.Keys.ToList();
        }

        // The loads run one after another inside this queued task, so work queued later waits for
        // all of them.
        foreach (var queueAccountId in statisticsQueues)
        {
            await LoadStatisticsAsync(queueAccountId);
        }

        foreach (var queueAccountId in agentsQueues)
        {
            await LoadAgentsAsync(queueAccountId);
        }
    }

    private async Task LoadQueueSettingAsync(int queueId)
    {
        if (Requests is not { } requests)
        {
            return;
        }

        try
        {
            // A null answer leaves the list as it is.
            var queueSetting = await Task.Run(() => requests.getQueueSetting(queueId));
            if (queueSetting == null)
            {
                return;
            }

            var uciQueueSetting = new UciQueueSetting(queueSetting);
            lock (_lock)
            {
                // Replaces the entry with the same id, or adds it; the changed setting moves to
                // the end, e.g. ids [1, 2, 3] with 1 reloaded become [2, 3, 1].
                _queueSettings = _queueSettings.Where(setting => setting.Id != uciQueueSetting.Id).Append(uciQueueSetting).ToList();
            }
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    private async Task LoadStatisticsAsync(int queueAccountId)
    {
        if (Requests is not { } requests)
        {
            return;
        }

        try
        {
            // The request uses the setting id, and the result is applied only if the queue still
            // has an entry.
            var statistics = await Task.Run(() => requests.getQueueStatistics(GetQueueId(queueAccountId)));
            if (statistics == null)
            {
                return;
            }

            lock (_lock)
            {
                if (_statisticsByQueue.TryGetValue(queueAccountId, out var uciQueueStatistics))
                {
                    uciQueueStatistics.Update(statistics);
                }
            }
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// Replaces the agents of the queue with the server's; each agent takes the waiting call it
    /// is busy with, if any.
    /// </summary>
    private async Task LoadAgentsAsync(int queueAccountId)
    {
        if (Requests is not { } requests)
        {
            return;
        }

        try
        {
            // The request runs outside the lock; the agent list is then built and swapped in under
            // it.
            var agentStates = await Task.Run(() => requests.getQueueAgents(GetQueueId(queueAccountId)));
            var uciQueueAgents = new List<UciQueueAgent>();
            lock (_lock)
            {
                // Calls already held are matched to agents. Example: a call with AgentAccountIds
                // {7, 9} goes to agents 7 and 9, and an agent listed in two calls takes the first
                // in list order.
                var calls = GetCalls(queueAccountId).Items.ToList();
                for (var i = 0; i < (agentStates?.size() ?? 0); i++)
                {
                    if (agentStates!.get(i) is QueueAgentState agentState)
                    {
                        var agentAccountId = agentState.getAccountId();
                        var call = calls.FirstOrDefault(queueCall => queueCall.AgentAccountIds.Contains(agentAccountId));
                        uciQueueAgents.Add(new UciQueueAgent(new UciQueueAgentState(agentState), call));
                    }
                }

                // Without an entry the result is dropped. Edit sends the clear and refill to
                // subscribers as one change set.
                if (_agentsByQueue.TryGetValue(queueAccountId, out var agents))
                {
                    agents.Edit(list =>
                    {
                        list.Clear();
                        list.AddRange(uciQueueAgents);
                    });
                }
            }
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    private void ReloadAgents(Integer? id)
    {
        if (id == null)
        {
            return;
        }

        // Maps a setting id to its account id; an id found among no settings is taken as the
        // account id.
        var queueAccountId = GetQueueAccountId(id.intValue());
        lock (_lock)
        {
            if (!_agentsByQueue.ContainsKey(queueAccountId))
            {
                return;
            }
        }

        // Only watched queues are reloaded, and the reload itself runs through the queue.
        Enqueue(() => LoadAgentsAsync(queueAccountId));
    }

    private void UpdateAgent(QueueAgentState agentState)
    {
        lock (_lock)
        {
            // Agent events name the queue by account id, so no mapping is needed, and unwatched
            // queues are skipped.
            if (!_agentsByQueue.TryGetValue(agentState.getQueueAccountId(), out var agents))
            {
                return;
            }

            // A known agent is updated in place and keeps its call. An unknown agent is added
            // without a call until a later call event or reload gives it one.
            var agent = agents.Items.FirstOrDefault(queueAgent => queueAgent.AccountId == agentState.getAccountId());
            if (agent != null)
            {
                agent.UciQueueAgentState.Update(agentState);
                return;
            }

            agents.Add(new UciQueueAgent(new UciQueueAgentState(agentState), null));
        }
    }

    /// <summary>
    /// Updates or adds the waiting call of its queue and hands it to the agents it is offered to or
    /// connected with; an exited call leaves the queue and its agents.
    /// </summary>
    private void UpdateCall(JavaUciQueueCall queueCall)
    {
        lock (_lock)
        {
            // A call without a queue id is filed under 0.
            var queueAccountId = queueCall.getQueueAccountId()?.intValue() ?? 0;
            var calls = GetCalls(queueAccountId);
            // Calls are matched by call id within this queue only.
            var call = calls.Items.FirstOrDefault(uciQueueCall => uciQueueCall.CallId == queueCall.getCallId());
            if (call == null)
            {
                call = new UciQueueCall(queueCall);
                calls.Add(call);
            }
            else
            {
                call.Update(queueCall);
            }

            // An exited call leaves the list but still passes through the agent loop below, so
            // agents holding it let it go.
            var exited = call.UciQueueCallState == UciQueueCallState.Exited;
            if (exited)
            {
                calls.Remove(call);
            }

            if (!_agentsByQueue.TryGetValue(queueAccountId, out var agents))
            {
                return;
            }

            foreach (var agent in agents.Items)
            {
                // Example: call c1 is offered to {7}; agent 7 gets c1, agent 9 that held c1 gets
                // null, and agent 8 holding another call is untouched.
                if (!exited && call.AgentAccountIds.Contains(agent.AccountId))
                {
                    agent.UpdateCall(call);
                }
                else if (agent.UciQueueCall == call)
                {
                    agent.UpdateCall(null);
                }
            }
        }
    }

    /// <summary>
    /// Caller must hold _lock.
    /// </summary>
    private SourceList<UciQueueCall> GetCalls(int queueAccountId)
    {
        // Created on demand, so a call event or a ConnectCalls for a queue not yet seen gets its
        // own list.
        if (!_callsByQueue.TryGetValue(queueAccountId, out var calls))
        {
            calls = new SourceList<UciQueueCall>();
            _callsByQueue[queueAccountId] = calls;
        }

        return calls;
    }

    /// <summary>
    /// The setting id of the queue of the account; the account id itself while the queue is not
    /// known.
    /// </summary>
    private int GetQueueId(int queueAccountId)
    {
        lock (_lock)
        {
            // Example: a setting with Id 12 and AccountId 305 gives 12 for 305; account 400 with
            // no setting gives 400.
            return _queueSettings.FirstOrDefault(setting => setting.AccountId == queueAccountId)?.Id ?? queueAccountId;
        }
    }

    /// <summary>
    /// The account id of the queue that the server names by setting id or account id.
    /// </summary>
    private int GetQueueAccountId(int id)
    {
        lock (_lock)
        {
            // The inverse of GetQueueId: 12 gives 305, and an id that is not found is returned as
            // is.
            return _queueSettings.FirstOrDefault(setting => setting.Id == id)?.AccountId ?? id;
        }
    }

    private static List<UciQueueSetting> ConvertQueueSettings(List? queueSettings)
    {
        var result = new List<UciQueueSetting>();
        // A null list gives an empty result, and items of other types are skipped.
        for (var i = 0; i < (queueSettings?.size() ?? 0); i++)
        {
            if (queueSettings!.get(i) is QueueSetting queueSetting)
            {
                result.Add(new UciQueueSetting(queueSetting));
            }
        }

        return result;
    }

    public override void Dispose()
    {
        // Disposed under the lock, so no queued update can touch a list while it is disposed.
        lock (_lock)
        {
            foreach (var agents in _agentsByQueue.Values)
            {
                agents.Dispose();
            }

            foreach (var calls in _callsByQueue.Values)
            {
                calls.Dispose();
            }
        }

        base.Dispose();
    }
}
