// Plain stand-in for the phone server: one client session of its UCI side and the requests that it answers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.xmlrpc.smack;
using de.cyteren.integration.uci.java.v30;
using de.cyteren.integration.uci.java.v30.exceptions;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.ucp.messages.requests;
using de.cyteren.integration.uci.java.v30.values;
using PhoneServer.Calls;
using Integer = java.lang.Integer;

namespace PhoneServer.Uci;

/// <summary>What the clients set for a user: user state, phones, redirects, FMC phones; and the user's calls as the call switch reports them.</summary>
internal sealed class UserSettings
{
    public bool DoNotDisturb;
    public string PresenceMessage = "";
    public string PrimaryPhone, DisplayNumber;
    public bool CallWaiting = true;
    public readonly List<RedirectSetting> Redirects = new();
    public readonly List<FmcPhone> FmcPhones = new();
    public readonly Dictionary<string, Call> Calls = new();

    /// <summary>The user's one phone and number come from the users file; each redirect type starts disabled for that number.</summary>
    public UserSettings(UserAccount user)
    {
        PrimaryPhone = DisplayNumber = user.Number;
        foreach (var type in RedirectSettingType.values())
        {
            var setting = new RedirectSetting();
            setting.setType(type);
            setting.setCalledNumber(user.Number);
            setting.setCalledNumberId(user.Number);
            setting.setDestinationType(RedirectSettingDestinationType.PHONENUMBER);
            setting.setDestination("");
            setting.setMailboxes(new java.util.ArrayList());
            Redirects.Add(setting);
        }
    }
}

/// <summary>
/// A client session (full JID) of a user: its request registry, the event groups it subscribed,
/// the accounts whose user states it watches, and the requests it answers for its user. The
/// requests that the client never sends are refused.
/// </summary>
internal sealed class UciSession : UcpConnectionRequests, UcpServiceRequests, UciSystemRequests, UciAccountRequests, UciUserStateRequests,
    UciPhoneRequests, UciRedirectRequests, UciFmcPhoneRequests
{
    /// <summary>The permissions of the features that this server offers (voicemail, chat and its file transfer), granted to every user.</summary>
    private static readonly string[] Permissions = { "voicemail", "instant_messaging", "instant_messaging_send_file" };

    private const string Version = "8.0.0.0";

    private readonly UciService _service;
    private readonly Dictionary<Type, object> _eventsProxies = new();

    public readonly string Jid;
    public readonly UserAccount User;
    public readonly RpcObjectRegistry Registry = new();
    public readonly HashSet<string> Subscribed = new();
    public readonly HashSet<int> Watched = new();
    public bool LoggedIn;
    public Task Requests = Task.CompletedTask, Sends = Task.CompletedTask;

    public UciSession(UciService service, UserAccount user, string jid)
    {
        _service = service;
        User = user;
        Jid = jid;
    }

    private UserSettings Settings => _service.SettingsOf(User);

    /// <summary>Registers the request object under each UCI request interface that it implements.</summary>
    public void Register(object requests)
    {
        foreach (var type in requests.GetType().GetInterfaces().Where(i => i.IsDefined(typeof(UciServiceAttribute), false)))
        {
            Registry.registerRpcObject(requests, UciService.ClassOf(type));
        }
    }

    /// <summary>Runs the work after the work queued before it on the same queue.</summary>
    public void Queue(ref Task queue, Action work)
    {
        lock (this)
        {
            // On a thread of its own: the work waits for the client's reply, which must not wait for a pool thread.
            queue = queue.ContinueWith(_ => work(), System.Threading.CancellationToken.None, TaskContinuationOptions.LongRunning, TaskScheduler.Default);
        }
    }

    /// <summary>The library's proxy of the events interface, addressed to this session.</summary>
    public object EventsProxy(Type events, XmppXmlRpcClient client)
    {
        lock (_eventsProxies)
        {
            if (!_eventsProxies.TryGetValue(events, out var proxy))
            {
                var parts = Jid.Split('/', 2);
                _eventsProxies[events] = proxy = client.createRpcProxy(UciService.ClassOf(events), parts[0].Split('@')[0], parts.Length > 1 ? parts[1] : null);
            }

            return proxy;
        }
    }

    private static UciException Unsupported() => CallRequests.Unsupported();

    private T Locked<T>(Func<UserSettings, T> read)
    {
        lock (_service.Lock)
        {
            return read(Settings);
        }
    }

    private static java.util.List ToList<T>(IEnumerable<T> items) => CallRequests.ToList(items.Cast<object>());

    private static IEnumerable<T> Items<T>(java.util.List? list)
    {
        for (var i = 0; i < (list?.size() ?? 0); i++)
        {
            if (list!.get(i) is T item)
            {
                yield return item;
            }
        }
    }

    private static int AccountId(UserAccount user) => int.Parse(user.LoginId);

    internal static TelephonyState TelephonyOf(UserSettings settings, bool loggedIn) =>
        !loggedIn ? TelephonyState.UNAVAILABLE
        : settings.Calls.Values.Any(c => c.getState() == CallState.RINGING) ? TelephonyState.RINGING
        : settings.Calls.Count > 0 ? TelephonyState.ACTIVE
        : TelephonyState.AVAILABLE;

    internal static UserState StateOf(UciService service, UserAccount user)
    {
        var loggedIn = service.IsLoggedIn(user);
        lock (service.Lock)
        {
            var settings = service.SettingsOf(user);
            var state = new UserState();
            state.setAccountId(AccountId(user));
            state.setDoNotDisturbSetting(settings.DoNotDisturb);
            state.setRedirectAlwaysActive(settings.Redirects.Any(r => r.getType() == RedirectSettingType.ALWAYS && r.isEnabled()));
            state.setChatPresence(loggedIn ? ChatPresence.AVAILABLE : ChatPresence.UNAVAILABLE);
            state.setChatPresenceMessage(settings.PresenceMessage);
            state.setTelephonyState(TelephonyOf(settings, loggedIn));
            return state;
        }
    }

    private UserAccount UserOf(int accountId) =>
        _service.Users.FirstOrDefault(u => u.LoginId == accountId.ToString()) ?? throw new UciException($"Unknown account {accountId}");

    private void ChangeState(Action<UserSettings> change)
    {
        lock (_service.Lock)
        {
            change(Settings);
        }

        _service.SendUserState(User);
    }

    private void SendToUser<T>(string method, object arg) =>
        _service.Send(typeof(T), typeof(T).GetMethod(method)!, new[] { arg }, s => s.User == User);

    #region UCP connection and service

    public bool login()
    {
        _service.LoggedIn(this);
        return true;
    }

    public void logout() => _service.LoggedOut(this);

    public bool keepAlive() => LoggedIn;

    public bool providesEvents(string serviceName) => UciService.ProvidedEvents.Contains(serviceName);

    public bool providesRequests(string serviceName) => throw Unsupported();

    public java.util.List getProvidedEvents() => throw Unsupported();

    public java.util.List getProvidedRequests() => throw Unsupported();

    public bool subscribeEvents(string serviceName)
    {
        lock (Subscribed)
        {
            return providesEvents(serviceName) && (Subscribed.Add(serviceName) || true);
        }
    }

    public void unsubscribeEvents(string serviceName)
    {
        lock (Subscribed)
        {
            Subscribed.Remove(serviceName);
        }
    }

    #endregion

    #region System

    public java.util.List getPermissions(string userId) => ToList(Permissions.Select(name =>
    {
        var permission = new PermissionSetting();
        permission.setName(name);
        permission.setEnabled(true);
        return permission;
    }));

    public bool requestPermission(string permission) => throw Unsupported();

    /// <summary>The internal numbers are the users' numbers: one block from the lowest to the highest.</summary>
    public GlobalLineConfiguration getGlobalLineConfiguration()
    {
        var numbers = _service.Users.Select(u => u.Number).OrderBy(n => n.Length).ThenBy(n => n, StringComparer.Ordinal).ToList();
        var block = new InternalNumberBlock();
        block.setPrefix("");
        block.setInternalNumberRangeStart(numbers.FirstOrDefault());
        block.setInternalNumberRangeEnd(numbers.LastOrDefault());
        var configuration = new GlobalLineConfiguration();
        configuration.setLocalInternalNumberBlocks(ToList(new[] { block }));
        configuration.setFederationInternalNumberBlocks(new java.util.ArrayList());
        configuration.setServiceNumbers(new java.util.ArrayList());
        return configuration;
    }

    public string getServerVersion() => Version;

    public WebServerConfiguration getWebServerConfiguration() => throw Unsupported();

    public string getTimeZoneId() => throw Unsupported();

    #endregion

    #region Account

    public string getAvatarImageHashByLogin(string login) => throw Unsupported();

    public bool getPasswordChangeRequired() => false;

    /// <summary>The users of the users file that match the query in one of the given ways (no user has an e-mail address).</summary>
    public java.util.List searchUserData(string query, java.util.List searchTypes)
    {
        var types = Items<UserDataSearchType>(searchTypes).ToList();
        bool Has(string value) => value.Contains(query ?? "", StringComparison.OrdinalIgnoreCase);
        return ToList(_service.Users.Where(u =>
                (types.Contains(UserDataSearchType.SearchByName) && Has(u.Name))
                || (types.Contains(UserDataSearchType.SearchByPhoneNumber) && Has(u.Number))
                || (types.Contains(UserDataSearchType.SearchByJabberId) && Has($"{u.LoginId}@{_service.Domain}"))
                || (types.Contains(UserDataSearchType.SearchByAccountId) && u.LoginId == query))
            .Select(u =>
            {
                var number = new UserPhoneNumber();
                number.setInternalNumber(true);
                number.setPhoneNumber(u.Number);
                number.setTelephoneNumberId(AccountId(u));
                var data = new UserData();
                data.setAccountId(AccountId(u));
                data.setFirstName(u.Name);
                data.setJabberId($"{u.LoginId}@{_service.Domain}");
                data.setPhoneNumbers(ToList(new[] { number }));
                data.setPrimaryInternalNumberId(Integer.valueOf(AccountId(u)));
                return data;
            }));
    }

    #endregion

    #region User state

    public UserState getUserState() => StateOf(_service, User);

    public string getUserName() => User.Name;

    /// <summary>The user's calls as the call switch last reported them.</summary>
    public java.util.List getCallInfoByAccountId(int accountId)
    {
        var user = UserOf(accountId);
        lock (_service.Lock)
        {
            return ToList(_service.SettingsOf(user).Calls.Values.Select(call =>
            {
                var info = new CallInfo();
                info.setAccountId(Integer.valueOf(accountId));
                var caller = call.isCaller()?.booleanValue() == true;
                info.setNumber(caller ? call.getCalledNumber() : call.getCallerNumber());
                info.setDescription(caller ? call.getCalledName() : call.getCallerName());
                info.setState(call.getState() == CallState.RINGING || call.getState() == CallState.RINGBACK ? CallInfoState.RINGING
                              : call.getState() == CallState.PARKED ? CallInfoState.ON_HOLD : CallInfoState.ACTIVE);
                var connected = call.getConnectedTimestamp();
                info.setDuration(connected == null ? 0 : (int)((new java.util.Date().getTime() - connected.getTime()) / 1000));
                return info;
            }));
        }
    }

    public java.util.List getRedirectSettingsByAccountId(int accountId) => throw Unsupported();

    /// <summary>The states of the accounts; with subscribe, this session gets their changes.</summary>
    public java.util.List getUserStatesByAccountId(java.util.List accountIds, bool subscribe)
    {
        var users = Items<Integer>(accountIds).Select(id => UserOf(id.intValue())).ToList();
        if (subscribe)
        {
            lock (Subscribed)
            {
                Watched.UnionWith(users.Select(AccountId));
            }
        }

        return ToList(users.Select(u => StateOf(_service, u)));
    }

    public void unsubscribeUserStatesByAccountId(java.util.List accountIds)
    {
        lock (Subscribed)
        {
            Watched.ExceptWith(Items<Integer>(accountIds).Select(id => id.intValue()));
        }
    }

    public void unsubscribeAllUserStates()
    {
        lock (Subscribed)
        {
            Watched.Clear();
        }
    }

    public java.util.List getSubscribedAccountIds() => throw Unsupported();

    public void setDoNotDisturbSetting(bool enabled) => ChangeState(s => s.DoNotDisturb = enabled);

    public void setChatPresenceMessage(string message) => ChangeState(s => s.PresenceMessage = message ?? "");

    public Image getAvatarImage() => throw Unsupported();

    public void setAvatarImage(Image image) => throw Unsupported();

    public void setAvatarImageFile(java.io.File file) => throw Unsupported();

    #endregion

    #region Phone

    public java.util.List getPhoneIds() => ToList(new[] { User.Number });

    public string getPrimaryPhoneId() => Locked(s => s.PrimaryPhone);

    public void setPrimaryPhoneId(string phoneId)
    {
        if (phoneId != User.Number)
        {
            throw new UciException($"No phone {phoneId}");
        }

        lock (_service.Lock)
        {
            Settings.PrimaryPhone = phoneId;
        }

        SendToUser<UciPhoneEvents>(nameof(UciPhoneEvents.primaryPhoneChangedEvent), phoneId);
    }

    public string getDisplayNumberId() => Locked(s => s.DisplayNumber);

    public void setDisplayNumberId(string displayNumberId)
    {
        if (displayNumberId != User.Number)
        {
            throw new UciException($"No display number {displayNumberId}");
        }

        lock (_service.Lock)
        {
            Settings.DisplayNumber = displayNumberId;
        }
    }

    public java.util.List getAvailableDisplayNumbers()
    {
        var number = new PhoneNumber();
        number.setId(User.Number);
        number.setNumber(User.Number);
        return ToList(new[] { number });
    }

    public bool getCallWaitingIndication() => throw Unsupported();

    public void setCallWaitingIndication(bool enabled)
    {
        lock (_service.Lock)
        {
            Settings.CallWaiting = enabled;
        }
    }

    public bool isSipPhoneInUse(SoftPhoneSetting setting) => throw Unsupported();

    /// <summary>This server has no SIP registrar, so it offers no soft phone.</summary>
    public SoftPhoneConfig registerSipPhone(SoftPhoneSetting setting) => throw Unsupported();

    public SoftPhoneConfig registerSipPhoneWithPushNotifications(SoftPhoneSetting setting, PushNotificationSetting pushSetting) => throw Unsupported();

    public java.util.List getAvailableServerAddresses() => throw Unsupported();

    #endregion

    #region Redirect

    public java.util.List getRedirectSettings(RedirectSettingType type, string id, RedirectSettingProperties orderBy, OrderDirection orderDirection) =>
        Locked(s => ToList(s.Redirects.Where(r => r.getType() == type && (id == null || r.getCalledNumberId() == id))));

    /// <summary>Replaces the user's setting of that type and number; the user's sessions get all of the user's settings.</summary>
    public void setRedirectSetting(RedirectSetting setting)
    {
        java.util.List all;
        lock (_service.Lock)
        {
            var index = Settings.Redirects.FindIndex(r => r.getType() == setting.getType() && r.getCalledNumberId() == setting.getCalledNumberId());
            if (index < 0)
            {
                throw new UciException($"No redirect {setting.getType()} for {setting.getCalledNumberId()}");
            }

            Settings.Redirects[index] = setting;
            all = ToList(Settings.Redirects);
        }

        SendToUser<UciRedirectEvents>(nameof(UciRedirectEvents.redirectSettingsChanged), all);
        _service.SendUserState(User);
    }

    public void setRedirectSettings(java.util.List settings) => throw Unsupported();

    #endregion

    #region FMC phones

    public java.util.List getFmcPhones() => Locked(s => ToList(s.FmcPhones));

    /// <summary>Saves a new FMC phone (a new id) or replaces the one of its id; the user's sessions get all of the user's FMC phones.</summary>
    public void saveFmcPhone(FmcPhone fp) => ChangeFmcPhones(phones =>
    {
        var index = phones.FindIndex(p => p.getFmcId() == fp.getFmcId());
        if (index < 0)
        {
            fp.setFmcId(phones.Select(p => p.getFmcId()).DefaultIfEmpty(0).Max() + 1);
            phones.Add(fp);
        }
        else
        {
            phones[index] = fp;
        }
    });

    public void deleteFmcPhone(FmcPhone fp) => ChangeFmcPhones(phones =>
    {
        if (phones.RemoveAll(p => p.getFmcId() == fp.getFmcId()) == 0)
        {
            throw new UciException($"No FMC phone {fp.getFmcId()}");
        }
    });

    private void ChangeFmcPhones(Action<List<FmcPhone>> change)
    {
        java.util.List all;
        lock (_service.Lock)
        {
            change(Settings.FmcPhones);
            all = ToList(Settings.FmcPhones);
        }

        SendToUser<UciFmcPhoneEvents>(nameof(UciFmcPhoneEvents.fmcPhonesChangedEvent), all);
    }

    #endregion
}
