// Plain stand-in for the phone server: its UCI side, an XMPP client of its own XMPP service.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.xmlrpc;
using de.cyteren.com.rpc.xmlrpc.smack;
using de.cyteren.integration.uci.java.v30;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.ucp.messages.events;
using de.cyteren.integration.uci.java.v30.values;
using org.jivesoftware.smack;
using org.jivesoftware.smack.iqrequest;
using org.jivesoftware.smack.packet;
using PhoneServer.Calls;

namespace PhoneServer.Uci;

/// <summary>
/// Answers the UCI requests of the logged-in users and sends them their events. Each client
/// session (the sender's full JID, whose local part is "uci-" and the login id) has its own registry of
/// request objects; its requests run one after the other, and so do the events sent to it.
/// </summary>
public sealed class UciService : IUciHost, IDisposable
{
    /// <summary>The XMPP user that the client library sends its UCI requests to (resource "CYTEREN").</summary>
    public const string XmppUser = "cyteren.xmpp.uci";

    /// <summary>A user's UCI account is "uci-" and the login id (the client library names it so).</summary>
    internal const string UciAccountPrefix = "uci-";

    /// <summary>The event groups whose events this server sends.</summary>
    internal static readonly string[] ProvidedEvents = new[]
    {
        typeof(UcpConnectionEvents), typeof(UciSystemEvents), typeof(UciUserStateEvents), typeof(UciPhoneEvents),
        typeof(UciRedirectEvents), typeof(UciFmcPhoneEvents), typeof(UciCallEvents), typeof(UciConferenceCallEvents),
        typeof(UciCcbsCallEvents), typeof(UciCallListEvents), typeof(UciVoicemailListEvents), typeof(UciGroupEvents),
        typeof(UciQueueEvents), typeof(UciModuleInstanceEvents), typeof(UciFunctionKeyEvents), typeof(UciFaxEvents),
        typeof(UciFaxListEvents), typeof(UciMonitorListEvents),
    }.Select(ServiceName).ToArray();

    private readonly TextWriter _log;
    private readonly Dictionary<string, UciSession> _sessions = new();
    private readonly Dictionary<string, UserSettings> _settings = new();
    private readonly CallSwitch _switch;
    private readonly UciLists _lists;
    private XmppXmlRpcClient? _client;

    public UciService(IReadOnlyList<UserAccount> users, TextWriter log)
    {
        Users = users;
        _log = log;
        _switch = new CallSwitch(this);
        _lists = new UciLists(this);
    }

    public IReadOnlyList<UserAccount> Users { get; }

    /// <summary>The XMPP domain (the host's address), the domain of the users' JIDs.</summary>
    internal string Domain { get; private set; } = "";

    /// <summary>Logs in to the XMPP service at host:port as XmppUser with the secret.</summary>
    public void Start(string host, int xmppPort, string secret)
    {
        Domain = host;
        // Not through XmppConnectionSettings: that names a client's UCI account ("uci-" and the login id), while the
        // clients send their requests to XmppUser itself.
        _client = XmppXmlRpcClient.createWithNewConnection(XmppUser, "CYTEREN", secret, host, xmppPort, true, false, false);
        _client.getConnection().registerIQRequestHandler(new RequestHandler(this));
        _client.open();
    }

    public T Events<T>(string loginId) where T : class
    {
        var proxy = DispatchProxy.Create<T, EventsProxy>();
        ((EventsProxy)(object)proxy).Target = (method, args) =>
        {
            if (typeof(T) == typeof(UciCallEvents) && args[0] is Call call)
            {
                TrackCall(loginId, call);
            }

            Send(typeof(T), method, args, s => s.User.LoginId == loginId);
        };
        return proxy;
    }

    public void AddCallListEntry(string loginId, CallListEntry entry) => _lists.AddCallListEntry(loginId, entry);

    public void AddVoicemailListEntry(string loginId, VoicemailListEntry entry) => _lists.AddVoicemailListEntry(loginId, entry);

    public void Dispose()
    {
        _client?.close();
    }

    internal static string ServiceName(Type type) => UciServices.getServiceName(ClassOf(type));

    internal static java.lang.Class ClassOf(Type type) => ikvm.runtime.Util.getClassFromTypeHandle(type.TypeHandle);

    /// <summary>The user's settings that the clients read and change; the lock of the UCI side guards them.</summary>
    internal UserSettings SettingsOf(UserAccount user)
    {
        if (!_settings.TryGetValue(user.LoginId, out var settings))
        {
            _settings[user.LoginId] = settings = new UserSettings(user);
        }

        return settings;
    }

    internal object Lock => _settings;

    internal CallSwitch Switch => _switch;

    internal bool IsLoggedIn(UserAccount user)
    {
        lock (_sessions)
        {
            return _sessions.Values.Any(s => s.User == user && s.LoggedIn);
        }
    }

    internal void LoggedIn(UciSession session)
    {
        if (session.LoggedIn)
        {
            return;
        }

        session.LoggedIn = true;
        _log.WriteLine($"UCI: {session.Jid} logged in");
        SendUserState(session.User);
    }

    internal void LoggedOut(UciSession session)
    {
        lock (_sessions)
        {
            _sessions.Remove(session.Jid);
        }

        _log.WriteLine($"UCI: {session.Jid} logged out");
        SendUserState(session.User);
    }

    /// <summary>The user's state goes to the user's sessions and to the sessions that watch the user.</summary>
    internal void SendUserState(UserAccount user)
    {
        var state = UciSession.StateOf(this, user);
        Send(typeof(UciUserStateEvents), typeof(UciUserStateEvents).GetMethod(nameof(UciUserStateEvents.userStateChanged))!, new object[] { state },
             s => s.User == user || s.Watched.Contains(state.getAccountId()));
    }

    /// <summary>Queues the event call to each session that subscribed the event group; each session's events go out in order.</summary>
    internal void Send(Type events, MethodInfo method, object?[] args, Func<UciSession, bool> to)
    {
        var name = ServiceName(events);
        List<UciSession> targets;
        lock (_sessions)
        {
            targets = _sessions.Values.Where(s =>
            {
                lock (s.Subscribed)
                {
                    return s.Subscribed.Contains(name) && to(s);
                }
            }).ToList();
        }

        foreach (var session in targets)
        {
            session.Queue(ref session.Sends, () =>
            {
                try
                {
                    method.Invoke(session.EventsProxy(events, _client!), args);
                }
                catch (Exception e)
                {
                    _log.WriteLine($"UCI: {method.Name} to {session.Jid} failed: {(e as TargetInvocationException)?.InnerException?.Message ?? e.Message}");
                }
            });
        }
    }

    /// <summary>The user's calls as the call switch reports them; a change of the user's telephony state goes out as user state.</summary>
    private void TrackCall(string loginId, Call call)
    {
        var user = Users.First(u => u.LoginId == loginId);
        _log.WriteLine($"Call: {call.getId()} of {user.Number} ({call.getCallerNumber()} to {call.getCalledNumber()}): {call.getState()}");
        bool changed;
        lock (Lock)
        {
            var settings = SettingsOf(user);
            var before = UciSession.TelephonyOf(settings, true);
            if (call.getState() == CallState.HANGUP)
            {
                settings.Calls.Remove(call.getId());
            }
            else
            {
                settings.Calls[call.getId()] = call;
            }

            changed = before != UciSession.TelephonyOf(settings, true);
        }

        if (changed)
        {
            SendUserState(user);
        }
    }

    /// <summary>Queues the request to its session; an unknown sender gets a fault at once.</summary>
    private void Receive(XmlRpcRequestPacket request)
    {
        var jid = request.getFrom()?.toString() ?? "";
        UciSession? session;
        lock (_sessions)
        {
            if (!_sessions.TryGetValue(jid, out session) && Users.FirstOrDefault(u => UciAccountPrefix + u.LoginId == jid.Split('@')[0]) is { } user)
            {
                _sessions[jid] = session = new UciSession(this, user, jid);
                foreach (var requests in _switch.RequestsFor(user.LoginId).Concat(_lists.RequestsFor(user.LoginId)).Prepend(session))
                {
                    session.Register(requests);
                }
            }
        }

        if (session == null)
        {
            Answer(request, XmlRpcResponsePacket.createOutgoingFaultResponse(5, $"Unknown user {jid}"));
            return;
        }

        session.Queue(ref session.Requests, () => Answer(request, Execute(session, request)));
    }

    /// <summary>Runs the request against the session's registry, as the library's XML-RPC server does.</summary>
    private static XmlRpcResponsePacket Execute(UciSession session, XmlRpcRequestPacket request)
    {
        var executor = new XmlRpcRequestExecutor();
        executor.setServerObjectRegistry(session.Registry);
        try
        {
            return XmlRpcResponsePacket.createOutgoingResponse(executor.execute(request.getMethodName(), request.getParameters(), new JID(session.Jid)));
        }
        catch (Exception e)
        {
            var fault = executor.convertExceptionToRpcException(e as java.lang.Exception ?? new java.lang.RuntimeException(e.Message));
            return XmlRpcResponsePacket.createOutgoingFaultResponse(fault.getCode(), fault.getMessage());
        }
    }

    /// <summary>The reply carries the request's id, from and to swapped.</summary>
    private void Answer(XmlRpcRequestPacket request, XmlRpcResponsePacket response)
    {
        response.setStanzaId(request.getStanzaId());
        response.setFrom(request.getTo());
        response.setTo(request.getFrom());
        try
        {
            _client?.getConnection().trySendStanza(response);
        }
        catch (SmackException.NotConnectedException)
        {
        }
    }

    /// <summary>Takes the XML-RPC request IQs off the connection's reader and hands them to their sessions.</summary>
    private sealed class RequestHandler : AbstractIqRequestHandler
    {
        private readonly UciService _service;

        public RequestHandler(UciService service) : base("query", XmppXmlRpcServer.RPC_NAMESPACE, IQ.Type.set, IQRequestHandler.Mode.sync)
        {
            _service = service;
        }

        public override IQ? handleIQRequest(IQ iqRequest)
        {
            if (iqRequest is XmlRpcRequestPacket request)
            {
                _service.Receive(request);
            }

            return null;
        }
    }
}

/// <summary>An events interface whose calls go to the given target.</summary>
public class EventsProxy : DispatchProxy
{
    internal Action<MethodInfo, object?[]> Target = null!;

    protected override object? Invoke(MethodInfo? targetMethod, object?[]? args)
    {
        Target(targetMethod!, args ?? Array.Empty<object?>());
        return null;
    }
}
