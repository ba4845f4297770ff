/*
 * Keeps the signed-in user's state and a cache of other accounts' states. The data comes from
 * server requests made through Requests and from userStateChanged pushes. Reads answer from the
 * cache first, fetch only the missing ids in one batch, and raise a per-account reference count
 * for every id asked for. Unsubscribing lowers those counts and contacts the server only for ids
 * whose count is one or untracked. Pushed updates and connect or disconnect work are passed to the
 * base class through Enqueue, and changes are published on replay subjects that hold the latest
 * value. One _lock guards both the cache and the counts.
 */
using System;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Services.Uci.Interfaces;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using CYTEREN.Domain.Services.Events.Interfaces;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Utils;
using CYTEREN.Utils;
using UserState = de.cyteren.integration.uci.java.v30.types.UserState;

namespace CYTEREN.Domain.Services.Uci
{
    /// <summary>
    ///     Service, that keeps the own user state and the subscribed user states of other accounts.
    /// </summary>
    public class UciUserStateService : UciService<UciUserStateEvents, UciUserStateRequests>, IUciUserStateService,
        IEventReceiver, UciUserStateEvents
    {
        /// <summary>
        /// A single instance that Update and Reset change in place, so any reference already handed
        /// out or emitted sees later changes.
        /// </summary>
        private readonly UciUserState _ownUserState;
        private readonly ISubject<UciUserState> _uciUserStateChanged;
        private readonly ISubject<UciUserState> _ownUciUserStateChanged;
        private readonly ISubject<string> _ownUserNameChanged;
        /// <summary>
        /// Maps account id to cached state, and also holds the own state once
        /// UpdateOwnUserStateAsync has cached it. Read-then-write sequences still take _lock even
        /// though the dictionary is concurrent.
        /// </summary>
        private readonly ConcurrentDictionary<int, UciUserState> _cachedUciUserStatesByAccountId;
        /// <summary>
        /// Counts how many reads have asked for each account id. For example, two reads of id 42
        /// set it to 2, and the first unsubscribe lowers it to 1 without contacting the server. It
        /// is a plain dictionary, so every access happens under _lock.
        /// </summary>
        private readonly Dictionary<int, int> _userStateSubscriptions;
        private readonly object _lock;

        public string OwnAvatarHash => _ownUserState.AvatarHash;

        public IObservable<UciUserState> UciUserStateChanged => _uciUserStateChanged.AsObservable();
        public IObservable<UciUserState> OwnUciUserStateChanged => _ownUciUserStateChanged.AsObservable();
        public IObservable<string> OwnUserNameChanged => _ownUserNameChanged.AsObservable();

        public UciUserStateService(
            IUciConnectionService? uciConnectionService = default,
            IEventService? eventService = default,
            string? agentName = default)
            : base(uciConnectionService, eventService, agentName)
        {
            _ownUserState = new UciUserState();
            // A buffer size of 1 means each new subscriber immediately receives the most recent
            // state or name, if one has been emitted.
            _uciUserStateChanged = new ReplaySubject<UciUserState>(1);
            _ownUciUserStateChanged = new ReplaySubject<UciUserState>(1);
            _ownUserNameChanged = new ReplaySubject<string>(1);
            _cachedUciUserStatesByAccountId = new ConcurrentDictionary<int, UciUserState>();
            _userStateSubscriptions = new Dictionary<int, int>();
            _lock = new object();

            // Runs after every field is assigned, because work queued from events and OnConnect
            // uses these fields.
            BeginQueueing();
        }

        public async Task SetTelephonyDndAsync(bool dnd)
        {
            // When Requests is null the null-conditional call does nothing. Any exception is
            // logged and not passed to the caller.
            await Task.Run(() =>
            {
                try
                {
                    Logger.Trace($"Set DND: {dnd}");
                    Requests?.setDoNotDisturbSetting(dnd);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            });
        }

        public async Task<UciUserState> GetOwnUserStateAsync()
        {
            // Refreshes from the server on every call, which means two requests (state and name).
            // If the refresh fails, the existing instance is returned unchanged.
            await UpdateOwnUserAsync();
            return _ownUserState;
        }

        public async Task<List<UciUserState>> GetUciUserStatesAsync(IEnumerable<int> accountIds, bool subscribeUciUserState)
        {
            return await Task.Run(() =>
            {
                Logger.Trace("");
                // The lock is held across the server fetch in TryGetUciUserStates, so concurrent
                // reads and unsubscribes wait behind that request.
                lock (_lock)
                {
                    var resultUciUserStates = new List<UciUserState>();
                    var accountIdsToSubscribe = new List<int>();

                    foreach (var accountId in accountIds)
                    {
                        // The count rises for every requested id, cached or not, and a duplicate
                        // id in the input counts twice. Each read therefore needs a matching
                        // unsubscribe before the server is told.
                        AddOrUpdateUserStateSubscriptions(accountId);

                        if (!_cachedUciUserStatesByAccountId.TryGetValue(accountId, out var uciUserState))
                        {
                            accountIdsToSubscribe.Add(accountId);
                            continue;
                        }

                        Logger.Debug($"Get cached uci user state with account id {accountId}.");
                        resultUciUserStates.Add(uciUserState);
                    }

                    // Results for missing ids are appended after the cached ones, so the output
                    // does not follow the input order. If the fetch fails, only the cached states
                    // are returned.
                    var uciUserStates = TryGetUciUserStates(accountIdsToSubscribe, subscribeUciUserState);

                    if (uciUserStates is not null)
                    {
                        resultUciUserStates.AddRange(uciUserStates);
                    }

                    return resultUciUserStates;
                }
            });
        }

        public async Task<UciUserState?> GetUciUserStateAsync(int accountId, bool subscribeUciUserState)
        {
            return await Task.Run(() =>
            {
                lock (_lock)
                {
                    AddOrUpdateUserStateSubscriptions(accountId);

                    if (!_cachedUciUserStatesByAccountId.TryGetValue(accountId, out var uciUserState))
                    {
                        // Returns null when the fetch fails, and also when the server returns no
                        // state for the id.
                        var uciUserStates = TryGetUciUserStates(new List<int> { accountId }, subscribeUciUserState);
                        return uciUserStates?.FirstOrDefault();
                    }

                    Logger.Trace($"Return cached uci user state with account id {accountId}.");
                    return uciUserState;
                }
            });
        }

        /// <summary>
        /// Callers already hold _lock. TryCacheUciUserState locks again, which works because
        /// Monitor locks are re-entrant on the same thread.
        /// </summary>
        private List<UciUserState>? TryGetUciUserStates(List<int> accountIds, bool subscribeUciUserState)
        {
            Logger.Debug($"Account ids {string.Join(',', accountIds)}.");

            try
            {
                // Returns null when Requests is null. The subscribe flag is passed to the server
                // unchanged.
                var userStates = Requests?.getUserStatesByAccountId(
                    UciUtils.ConvertToJavaIntegerList(accountIds), subscribeUciUserState);

                var resultUserStates = new List<UciUserState>();

                if (userStates is null)
                {
                    return null;
                }

                for (var i = 0; i < userStates.size(); i++)
                {
                    // TryAdd keeps any entry already cached for the id. In that case the object
                    // returned here is not the one that later pushed updates change.
                    var userState = new UciUserState((UserState) userStates.get(i));
                    TryCacheUciUserState(userState);
                    resultUserStates.Add(userState);
                }

                return resultUserStates;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public async Task UnsubscribeUserStatesByAccountIdAsync(List<int> accountIds)
        {
            await Task.Run(() =>
            {
                try
                {
                    // One lock spans counting, the server call and cache removal, so no other
                    // caller can count or fetch an id while it is being unsubscribed.
                    lock (_lock)
                    {
                        // Lowers counts above one and collects ids whose count is one or that were
                        // never counted.
                        var accountIdsToUnsubscribe = GetAccountIdsToUnsubscribe(accountIds);

                        if (!accountIdsToUnsubscribe.Any())
                        {
                            return;
                        }

                        // If this call throws, the cache removal below is skipped and the
                        // exception is logged only at debug level.
                        Requests?.unsubscribeUserStatesByAccountId(
                            UciUtils.ConvertToJavaIntegerList(accountIdsToUnsubscribe));

                        // Removes both the cached state and the count for each unsubscribed id.
                        accountIdsToUnsubscribe.ForEach(RemoveCacheUciUserStateByAccountId);
                    }
                }

                catch (Exception ex)
                {
                    Logger.Debug(ex.Message);
                }
            });
        }

        public async Task SetChatPresenceMessageAsync(string chatPresenceMessage)
        {
            await Task.Run(() =>
            {
                try
                {
                    Logger.Trace("Set chat presence message: " + chatPresenceMessage);
                    Requests?.setChatPresenceMessage(chatPresenceMessage);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            });
        }

        public async Task<List<UciCallInfo>?> GetCallInfosAsync(int accountId)
        {
            return await Task.Run(() =>
            {
                try
                {
                    Logger.Trace($"Get call info for account id {accountId}");
                    // Call infos are fetched fresh on each call and not cached. A null list from
                    // the server or a failure yields null.
                    var callInfos = Requests?.getCallInfoByAccountId(accountId);
                    var resultCallInfos = new List<UciCallInfo>();

                    if (callInfos is null)
                    {
                        return null;
                    }

                    for (var i = 0; i < callInfos.size(); i++)
                    {
                        var userState = new UciCallInfo((CallInfo)callInfos.get(i));
                        resultCallInfos.Add(userState);
                    }

                    return resultCallInfos;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    return null;
                }
            });
        }

        public async Task UnsubscribeAllUserStatesAsync()
        {
            try
            {
                // Runs on the caller's thread without Task.Run. It is followed by the same reset
                // used on disconnect, which also resets the own state.
                Requests?.unsubscribeAllUserStates();
                await ClearCachedUciUserStatesAsync();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        // Event methods
        public void userStateChanged(UserState userState)
        {
            Logger.Trace($"Account id: {userState.getAccountId()}");

            // Updates for the own account go to _ownUserState; all others go to the cache.
            if (userState.getAccountId() == _ownUserState.AccountId)
            {
                Enqueue(() => UpdateOwnUserStateAsync(userState));
                return;
            }

            // UpdateCachedUciUserStateAsync drops updates for ids that are not cached, so pushes
            // only refresh accounts that have been read.
            Enqueue(() => UpdateCachedUciUserStateAsync(userState));
        }

        public void accountRemoved(int i)
        {
        }

        protected override void OnConnect()
        {
            base.OnConnect();
            // Loads the own user state and name after each connect, through the queue.
            Enqueue(UpdateOwnUserAsync);
        }

        protected override void OnDisconnect()
        {
            base.OnDisconnect();
            // On disconnect, cached states are marked offline and published before the cache and
            // counts are emptied.
            Enqueue(ClearCachedUciUserStatesAsync);
        }

        // Helper methods
        private async Task UpdateOwnUserAsync()
        {
            try
            {
                // Without a connection, the own state is updated from a blank UserState and the
                // name falls back to an empty string.
                var userState = Requests?.getUserState() ?? new UserState();
                var userName = Requests?.getUserName() ?? string.Empty;
                await UpdateOwnUserStateAsync(userState);
                // The name is published after the state update has finished.
                _ownUserNameChanged.OnNext(userName);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        private async Task UpdateOwnUserStateAsync(UserState userState)
        {
            await Task.Run(() =>
            {
                // Updated in place before publishing, so subscribers always receive the same
                // instance with the new values.
                _ownUserState.Update(userState);
                _ownUciUserStateChanged.OnNext(_ownUserState);

                Logger.Trace($"Own account ID: {_ownUserState.AccountId}");

                Logger.Debug($"Own user state changed. Telephony: {_ownUserState.TelephonyState}, presence: {
                    _ownUserState.ChatPresence}, dnd: {_ownUserState.DoNotDisturb}, redirect always: {
                    _ownUserState.RedirectAlways}");

                // Runs on every own-state update, so the screensaver setting follows each
                // telephony state change.
                PreventScreensaverDuringCall(_ownUserState.TelephonyState);
                // Because the own state is the same instance every time, the first TryAdd keeps it
                // cached and current for reads by the own account id.
                TryCacheUciUserState(_ownUserState);
            });
        }

        private void TryCacheUciUserState(UciUserState? uciUserState)
        {
            Logger.Debug($"Account id {uciUserState!.AccountId}, {uciUserState.TelephonyState}, {
                uciUserState.ChatPresence}");

            lock (_lock)
            {
                _cachedUciUserStatesByAccountId.TryAdd(uciUserState!.AccountId, uciUserState);
            }
        }

        private async Task UpdateCachedUciUserStateAsync(UserState userState)
        {
            await Task.Run(() =>
            {
                lock (_lock)
                {
                    // Only cached ids are updated. The object is changed in place, so states
                    // returned earlier reflect the push.
                    if (!_cachedUciUserStatesByAccountId.TryGetValue(userState.getAccountId(), out var uciUserState))
                    {
                        return;
                    }

                    Logger.Trace($"Update cached account id: {userState.getAccountId()}");
                    uciUserState.Update(userState);
                    // Subscribers are notified while _lock is still held.
                    _uciUserStateChanged.OnNext(uciUserState);
                }
            });
        }

        private void RemoveCacheUciUserStateByAccountId(int accountId)
        {
            lock (_lock)
            {
                _cachedUciUserStatesByAccountId.TryRemove(accountId, out _);
                _userStateSubscriptions.Remove(accountId);
            }
        }

        private void PreventScreensaverDuringCall(TelephonyUserState telephonyUserState)
        {
            // Ringing or Inuse prevents the screensaver; any other telephony state passes false.
            NativeUtils.PreventScreensaver(telephonyUserState switch
            {
                TelephonyUserState.Ringing or TelephonyUserState.Inuse => true,
                _ => false
            });
        }

        /// <summary>
        /// Must run under _lock. The first call for an id stores 1; each later call adds one.
        /// </summary>
        private void AddOrUpdateUserStateSubscriptions(int accountId)
        {
            if (_userStateSubscriptions.TryAdd(accountId, 1))
            {
                return;
            }

            _userStateSubscriptions[accountId]++;
        }

        /// <summary>
        /// Example: counts {5:2, 7:1} with input [5, 7, 9] sets 5 to 1 and returns [7, 9]. The
        /// untracked id 9 is still unsubscribed, and 7 keeps its count until
        /// RemoveCacheUciUserStateByAccountId deletes it.
        /// </summary>
        private List<int> GetAccountIdsToUnsubscribe(List<int> accountIds)
        {
            lock (_lock)
            {
                var accountIdsToUnsubscribe = new List<int>();

                foreach (var accountId in accountIds)
                {
                    if (_userStateSubscriptions.TryGetValue(accountId, out var entryValue))
                    {
                        if (entryValue == 1)
                        {
                            accountIdsToUnsubscribe.Add(accountId);
                        }
                        else
                        {
                            _userStateSubscriptions[accountId] = entryValue - 1;
                        }
                    }
                    else
                    {
                        accountIdsToUnsubscribe.Add(accountId);
                    }
                }

                return accountIdsToUnsubscribe;
            }
        }

        private async Task ClearCachedUciUserStatesAsync()
        {
            await Task.Run(() =>
            {
                // Unsubscribed all user states in telephony, set them offline
                _ownUserState.Reset();
                // Published before the cache is cleared, so own-state subscribers see the reset
                // values.
                _ownUciUserStateChanged.OnNext(_ownUserState);

                lock (_lock)
                {
                    // If the own state is cached, it is also set offline here and emitted on
                    // _uciUserStateChanged.
                    foreach (var uciUserState in _cachedUciUserStatesByAccountId.Values)
                    {
                        uciUserState.SetOffline();
                        _uciUserStateChanged.OnNext(uciUserState);
                    }

                    _cachedUciUserStatesByAccountId.Clear();
                    // Counts restart from zero, so later reads begin again at 1.
                    _userStateSubscriptions.Clear();
                }
            });
        }
    }
}
