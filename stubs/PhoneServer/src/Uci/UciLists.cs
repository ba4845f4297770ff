// Plain stand-in for the phone server: the lists, the group, the queue, the modules and the function keys of its users, in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using de.cyteren.integration.uci.java.v30.exceptions;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using PhoneServer.Calls;
using Boolean = java.lang.Boolean;
using Date = java.util.Date;

namespace PhoneServer.Uci;

/// <summary>
/// The users' call, voicemail, fax and recorded calls lists hold only what calls and requests put in.
/// The rest is a plain initial configuration from the users file: one group of all users, each
/// logged on, which is also the one queue whose agents the users are; one module per user, off; and
/// per user two function keys, one for the group login and one for the module. A user's fax number
/// is the internal number. Every change goes to the users concerned as the matching event.
/// </summary>
public sealed class UciLists
{
    internal const string GroupId = "1";
    internal const int QueueId = 1;
    internal const string GroupName = "All users";

    private readonly IUciHost _host;
    private readonly object _lock = new();
    private readonly Dictionary<string, Lists> _lists = new();
    private int _nextId;

    public UciLists(IUciHost host)
    {
        _host = host;
        foreach (var user in host.Users)
        {
            _lists[user.LoginId] = new Lists { ModuleId = $"module-{user.LoginId}" };
        }
    }

    /// <summary>What the stand-in keeps of one user.</summary>
    internal sealed class Lists
    {
        public readonly List<CallListEntry> Calls = new();
        public readonly List<VoicemailListEntry> Voicemails = new();
        public readonly List<FaxListEntry> Faxes = new();
        public readonly Dictionary<string, java.io.File> FaxFiles = new();
        public readonly Dictionary<string, Fax> SentFaxes = new();
        public bool LoggedOn = true;
        public string ModuleId = "";
        public bool ModuleActive;
    }

    /// <summary>The group, queue, module, function key, list and fax requests of one session of the user.</summary>
    public IEnumerable<object> RequestsFor(string loginId)
    {
        var user = _host.Users.First(u => u.LoginId == loginId);
        return new object[] { new ListRequests(this, user) };
    }

    public void AddCallListEntry(string loginId, CallListEntry entry) => Do(() =>
    {
        _lists[loginId].Calls.Add(entry);
        _host.Events<UciCallListEvents>(loginId).newCallListEntry(entry);
    });

    public void AddVoicemailListEntry(string loginId, VoicemailListEntry entry) => Do(() =>
    {
        _lists[loginId].Voicemails.Add(entry);
        _host.Events<UciVoicemailListEvents>(loginId).newVoicemailListEntry(entry);
    });

    internal IReadOnlyList<UserAccount> Users => _host.Users;

    internal T Events<T>(UserAccount user) where T : class => _host.Events<T>(user.LoginId);

    internal Lists Of(UserAccount user) => _lists[user.LoginId];

    internal string NextId(string kind) => $"{kind}-{++_nextId}";

    internal T Do<T>(Func<T> request)
    {
        lock (_lock)
        {
            return request();
        }
    }

    internal void Do(Action request) => Do(() => { request(); return 0; });

    /// <summary>Logs the user on to the group or off it: the user's groups, every agent list of the queue and the user's key follow.</summary>
    internal void LogOn(UserAccount user, string groupId, bool loggedOn)
    {
        if (groupId != GroupId)
        {
            throw new UciException($"No group {groupId}");
        }

        Of(user).LoggedOn = loggedOn;
        Events<UciGroupEvents>(user).groupSettingsChanged(CallRequests.ToList(new[] { Group(user) }));
        foreach (var member in Users)
        {
            Events<UciQueueEvents>(member).queueAgentStateChanged(Agent(user));
            Events<UciQueueEvents>(member).queueStatisticsEvent(Statistics());
        }

        Events<UciFunctionKeyEvents>(user).receiveFunctionKeyState(GroupKey(user));
    }

    internal void SetModule(UserAccount user, string moduleId, bool active)
    {
        var lists = Of(user);
        if (moduleId != lists.ModuleId)
        {
            throw new UciException($"No module {moduleId}");
        }

        lists.ModuleActive = active;
        Events<UciModuleInstanceEvents>(user).moduleInstanceStateChanged(Module(user));
        Events<UciFunctionKeyEvents>(user).receiveFunctionKeyState(ModuleKey(user));
    }

    internal GroupSetting Group(UserAccount user)
    {
        var group = new GroupSetting();
        group.setId(GroupId);
        group.setName(GroupName);
        group.setLoggedOn(Of(user).LoggedOn);
        return group;
    }

    internal ModuleInstance Module(UserAccount user) =>
        new(Of(user).ModuleId, $"Module of {user.Name}", Boolean.valueOf(Of(user).ModuleActive));

    internal static int AccountId(UserAccount user) => int.TryParse(user.LoginId, out var id) ? id : 0;

    internal QueueSetting Queue()
    {
        var queue = new QueueSetting();
        queue.setId(QueueId);
        queue.setAccountId(QueueId);
        queue.setName(GroupName);
        return queue;
    }

    internal QueueAgentState Agent(UserAccount user)
    {
        var agent = new QueueAgentState();
        agent.setAccountId(AccountId(user));
        agent.setQueueAccountId(QueueId);
        agent.setLoggedIn(Of(user).LoggedOn);
        agent.setName(user.Name);
        return agent;
    }

    /// <summary>No call enters the queue (the call switch connects users' numbers only), so only the free agents count.</summary>
    internal QueueStatistics Statistics()
    {
        var statistics = new QueueStatistics();
        statistics.setId(QueueId);
        statistics.setAccountId(QueueId);
        statistics.setFreeAgents(Users.Count(u => Of(u).LoggedOn));
        return statistics;
    }

    internal FunctionKey GroupKey(UserAccount user) => Key($"group-{GroupId}", GroupName, FunctionKeyType.GROUP_LOGIN, 1, Of(user).LoggedOn);

    internal FunctionKey ModuleKey(UserAccount user) => Key(Of(user).ModuleId, $"Module of {user.Name}", FunctionKeyType.MODULE_ACTIVATION, 2, Of(user).ModuleActive);

    private static FunctionKey Key(string id, string name, FunctionKeyType type, int position, bool active)
    {
        var key = new FunctionKey();
        key.setId(id);
        key.setName(name);
        key.setType(type);
        key.setPosition(position);
        key.setState(active ? FunctionKeyState.ACTIVE : FunctionKeyState.INACTIVE);
        return key;
    }

    /// <summary>Whether the time lies between the two dates (in either order); a missing date bounds nothing.</summary>
    internal static bool Within(Date? time, Date? a, Date? b)
    {
        if (a == null || b == null)
        {
            return true;
        }

        var t = time?.getTime() ?? 0;
        return t >= Math.Min(a.getTime(), b.getTime()) && t <= Math.Max(a.getTime(), b.getTime());
    }

    /// <summary>The client's group filter: none (empty), the entries of no group ("NON_GROUP"), or one group's (or mailbox's) id.</summary>
    internal static bool InGroup(string? query, string? id) =>
        string.IsNullOrEmpty(query) || query == id || (query == "NON_GROUP" && string.IsNullOrEmpty(id));

    /// <summary>One page of the entries, by time in the order asked for.</summary>
    internal static java.util.List Page<T>(IEnumerable<T> entries, Func<T, Date?> time, OrderDirection? order, int offset, int count)
    {
        var sorted = order == OrderDirection.ASCENDING
            ? entries.OrderBy(e => time(e)?.getTime() ?? 0)
            : entries.OrderByDescending(e => time(e)?.getTime() ?? 0);
        return CallRequests.ToList(sorted.Skip(offset).Take(count).Cast<object>());
    }

    internal static List<string> Strings(java.util.List? list)
    {
        var strings = new List<string>();
        for (var i = 0; i < (list?.size() ?? 0); i++)
        {
            strings.Add(list!.get(i)?.ToString() ?? "");
        }

        return strings;
    }
}
