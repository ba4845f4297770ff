// Plain stand-in for the phone server: its XMPP service (the UCI transport and the chat).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace PhoneServer.Xmpp;

/// <summary>
/// The XMPP service: the users' accounts and one more for the server's UCI side. A connection offers STARTTLS, then SASL
/// PLAIN or jabber:iq:auth with the client's secret, then resource binding. Stanzas to a full address go to that session,
/// messages to a bare address to all the user's sessions; the server itself answers roster, carbons, archive, ping and
/// (on any sub-domain of the domain) the chat rooms.
/// </summary>
public sealed partial class XmppServer : IDisposable
{
    private static readonly XNamespace Client = "jabber:client";
    private static readonly XNamespace Sasl = "urn:ietf:params:xml:ns:xmpp-sasl";
    private static readonly XNamespace Bind = "urn:ietf:params:xml:ns:xmpp-bind";
    private static readonly XNamespace IqAuth = "jabber:iq:auth";
    private static readonly XNamespace Stanzas = "urn:ietf:params:xml:ns:xmpp-stanzas";
    private static readonly XNamespace Roster = "jabber:iq:roster";
    private static readonly XNamespace Carbons = "urn:xmpp:carbons:2";
    private static readonly XNamespace Forward = "urn:xmpp:forward:0";

    private readonly IReadOnlyList<UserAccount> _users;
    private readonly Dictionary<string, string> _secrets;
    private readonly string _domain;
    private readonly TextWriter _log;
    private readonly TcpListener _listener;
    private readonly ConcurrentDictionary<string, XmppSession> _sessions = new(StringComparer.OrdinalIgnoreCase);
    private readonly object _lock = new();
    private X509Certificate2 _certificate;

    public XmppServer(IPAddress address, int port, IReadOnlyList<UserAccount> users, string serviceUser, string serviceSecret, TextWriter log)
    {
        Port = port;
        _users = users;
        _domain = address.ToString();
        _log = log;
        _listener = new TcpListener(address, port);
        // What each account logs in with: the users the client's secret of login id and password, the UCI side its plain secret.
        _secrets = users.ToDictionary(u => u.LoginId, u => Sha512Hex(u.LoginId + "*" + Sha512Hex(u.Password)));
        _secrets[serviceUser] = serviceSecret;
    }

    /// <summary>The port listened on (a free one when 0 was given), once started.</summary>
    public int Port { get; private set; }

    public void Start()
    {
        using var key = RSA.Create(2048);
        var request = new CertificateRequest("CN=" + _domain, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        var names = new SubjectAlternativeNameBuilder();
        names.AddIpAddress(IPAddress.Parse(_domain));
        request.CertificateExtensions.Add(names.Build());
        using var certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
        _certificate = X509CertificateLoader.LoadPkcs12(certificate.Export(X509ContentType.Pfx), null);
        _listener.Start();
        Port = ((IPEndPoint) _listener.LocalEndpoint).Port;
        Task.Run(AcceptAsync);
    }

    public void Dispose()
    {
        _listener.Stop();
        foreach (var session in _sessions.Values)
            session.Close();
    }

    private async Task AcceptAsync()
    {
        while (true)
        {
            TcpClient tcp;
            try
            {
                tcp = await _listener.AcceptTcpClientAsync();
            }
            catch (Exception e) when (e is SocketException or ObjectDisposedException or InvalidOperationException)
            {
                return;
            }
            _ = Task.Factory.StartNew(() => Serve(new XmppSession(tcp)), TaskCreationOptions.LongRunning); // a blocking reader: a thread of its own
        }
    }

    private void Serve(XmppSession session)
    {
        try
        {
            Negotiate(session);
            while (session.Jid.Length > 0 && session.Read() is { } stanza)
                Handle(session, stanza);
        }
        catch (Exception e) when (e is IOException or System.Xml.XmlException or ObjectDisposedException or System.Security.Authentication.AuthenticationException)
        {
        }
        finally
        {
            if (session.Jid.Length > 0 && _sessions.TryRemove(new KeyValuePair<string, XmppSession>(session.Jid, session)))
                LoggedOut(session);
            session.Close();
        }
    }

    /// <summary>The stream up to a bound address: STARTTLS, SASL PLAIN (or jabber:iq:auth), resource binding.</summary>
    private void Negotiate(XmppSession session)
    {
        bool authenticated = false;
        while (true)
        {
            string features = authenticated ? "<bind xmlns='urn:ietf:params:xml:ns:xmpp-bind'/><session xmlns='urn:ietf:params:xml:ns:xmpp-session'/>"
                : (session.IsTls ? "" : "<starttls xmlns='urn:ietf:params:xml:ns:xmpp-tls'/>")
                  + "<mechanisms xmlns='urn:ietf:params:xml:ns:xmpp-sasl'><mechanism>PLAIN</mechanism></mechanisms><auth xmlns='http://jabber.org/features/iq-auth'/>";
            if (!session.OpenStream(_domain, features))
                return;
            while (true)
            {
                XElement? element = session.Read();
                if (element == null)
                    return;
                if (element.Name.LocalName == "starttls")
                {
                    session.Send("<proceed xmlns='urn:ietf:params:xml:ns:xmpp-tls'/>");
                    session.UseTls(_certificate);
                    break;
                }
                if (element.Name == Sasl + "auth")
                {
                    // PLAIN: authorization id, login id and secret, separated by NUL.
                    string[] parts = Encoding.UTF8.GetString(Convert.FromBase64String(element.Value.Trim())).Split('\0');
                    if (parts.Length == 3 && Authenticate(parts[1], parts[2]))
                    {
                        session.User = parts[1];
                        session.Send("<success xmlns='urn:ietf:params:xml:ns:xmpp-sasl'/>");
                        authenticated = true;
                        break;
                    }
                    session.Send("<failure xmlns='urn:ietf:params:xml:ns:xmpp-sasl'><not-authorized/></failure>");
                    continue;
                }
                XElement? child = element.Elements().FirstOrDefault();
                if (element.Name != Client + "iq" || child == null)
                    continue;
                if (child.Name == IqAuth + "query")
                {
                    string user = child.Element(IqAuth + "username")?.Value ?? "";
                    if (!Authenticate(user, child.Element(IqAuth + "password")?.Value))
                    {
                        session.Send(Error(element, "not-authorized", "auth"));
                        continue;
                    }
                    session.User = user;
                    if (!BindResource(session, child.Element(IqAuth + "resource")?.Value))
                    {
                        session.Send(Error(element, "conflict"));
                        continue;
                    }
                    session.Send(Result(element));
                    return;
                }
                if (child.Name == Bind + "bind" && authenticated)
                {
                    if (!BindResource(session, child.Element(Bind + "resource")?.Value))
                    {
                        session.Send(Error(element, "conflict"));
                        continue;
                    }
                    session.Send(Result(element, new XElement(Bind + "bind", new XElement(Bind + "jid", session.Jid))));
                    return;
                }
                session.Send(Error(element, "not-authorized", "auth"));
            }
        }
    }

    /// <summary>A user's UCI account ("uci-" and the login id, as the client library names it) has the user's secret.</summary>
    private bool Authenticate(string user, string? secret) =>
        secret != null && _secrets.TryGetValue(user.StartsWith(Uci.UciService.UciAccountPrefix) ? user[Uci.UciService.UciAccountPrefix.Length..] : user, out string? expected) && expected == secret;

    private static string Sha512Hex(string value) => Convert.ToHexString(SHA512.HashData(Encoding.UTF8.GetBytes(value))).ToLowerInvariant();

    /// <summary>
    /// Gives the session its address; false while another session has it (the client logs in again when its session is
    /// ended with a conflict, so two clients with one address would take turns without end).
    /// </summary>
    private bool BindResource(XmppSession session, string? resource)
    {
        string bare = session.User + "@" + _domain, jid = bare + "/" + (string.IsNullOrEmpty(resource) ? Guid.NewGuid().ToString("N")[..8] : resource);
        if (!_sessions.TryAdd(jid, session))
            return false;
        (session.Bare, session.Jid) = (bare, jid);
        Log($"XMPP: {session.Jid} logged in");
        return true;
    }

    private void LoggedOut(XmppSession session)
    {
        if (session.Presence != null)
            Presence(session, new XElement(Client + "presence", new XAttribute("from", session.Jid), new XAttribute("type", "unavailable")));
        LeaveRooms(session);
        Log($"XMPP: {session.Jid} logged out");
    }

    private void Log(string line)
    {
        lock (_log)
            _log.WriteLine(line);
    }

    /// <summary>A stanza of a logged-in session, with its address as sender.</summary>
    private void Handle(XmppSession session, XElement stanza)
    {
        stanza.SetAttributeValue("from", session.Jid);
        string? to = (string?) stanza.Attribute("to");
        if (to != null && IsRoomService(to))
        {
            RoomStanza(session, stanza, to);
            return;
        }
        switch (stanza.Name.LocalName)
        {
            case "message":
                Message(session, stanza, to);
                break;
            case "presence" when to == null:
                Presence(session, stanza);
                break;
            case "presence":
                Deliver(to, stanza);
                break;
            case "iq" when to == null || to == _domain || string.Equals(Bare(to), session.Bare, StringComparison.OrdinalIgnoreCase):
                if ((string?) stanza.Attribute("type") is "get" or "set")
                    ServerIq(session, stanza, stanza.Elements().FirstOrDefault());
                break;
            case "iq":
                if (_sessions.TryGetValue(to, out XmppSession? target))
                    target.Send(stanza);
                else if ((string?) stanza.Attribute("type") is "get" or "set")
                    session.Send(Error(stanza, "service-unavailable"));
                break;
        }
    }

    /// <summary>The sessions of a full address (that one) or a bare one (all of the user's).</summary>
    private List<XmppSession> Sessions(string address) =>
        address.Contains('/') ? _sessions.TryGetValue(address, out XmppSession? one) ? new List<XmppSession> { one } : new List<XmppSession>()
            : _sessions.Values.Where(s => string.Equals(s.Bare, address, StringComparison.OrdinalIgnoreCase)).ToList();

    private bool Deliver(string address, XElement stanza)
    {
        var targets = Sessions(address);
        foreach (var target in targets)
            target.Send(stanza);
        return targets.Count > 0;
    }

    /// <summary>Messages: to the addressed session (else all the user's), copied as carbons to the other sessions that asked for them.</summary>
    private void Message(XmppSession session, XElement message, string? to)
    {
        if (to == null)
            return;
        bool delivered = Deliver(to, message);
        if (!delivered && to.Contains('/'))
            Deliver(Bare(to), message);
        string? body = message.Element(Client + "body")?.Value;
        if ((string?) message.Attribute("type") != "chat" || body == null)
            return;
        Archive(session.Bare, Bare(to), body, (string?) message.Attribute("id"));
        foreach (var own in Sessions(session.Bare).Where(s => s != session && s.Carbons))
            own.Send(Carbon("sent", own, message));
        if (delivered && to.Contains('/'))
            foreach (var other in Sessions(Bare(to)).Where(s => s.Jid != to && s.Carbons))
                other.Send(Carbon("received", other, message));
    }

    private static XElement Carbon(string direction, XmppSession to, XElement message) =>
        new(Client + "message", new XAttribute("from", to.Bare), new XAttribute("to", to.Jid), new XAttribute("type", "chat"),
            new XElement(Carbons + direction, new XElement(Forward + "forwarded", new XElement(message))));

    /// <summary>Broadcast presence: to the other users' sessions; a session's first one also fetches the others' presences.</summary>
    private void Presence(XmppSession session, XElement presence)
    {
        string? type = (string?) presence.Attribute("type");
        if (type != null && type != "unavailable")
            return;
        bool first = session.Presence == null && type == null;
        session.Presence = type == null ? presence : null;
        if (!IsUser(session))
            return;
        foreach (var other in _sessions.Values.Where(s => s != session && IsUser(s)))
        {
            other.Send(Addressed(presence, other.Jid));
            if (first && other.Presence is { } theirs)
                session.Send(Addressed(theirs, session.Jid));
        }
    }

    private bool IsUser(XmppSession session) => _users.Any(u => u.LoginId == session.User);

    private static XElement Addressed(XElement stanza, string to)
    {
        var copy = new XElement(stanza);
        copy.SetAttributeValue("to", to);
        return copy;
    }

    /// <summary>The iqs to the server itself: roster, carbons, message archive, session and ping.</summary>
    private void ServerIq(XmppSession session, XElement iq, XElement? query)
    {
        XName name = query?.Name ?? Client + "none";
        if (name == Roster + "query")
            session.Send(Result(iq, new XElement(Roster + "query", _users.Where(u => IsUser(session) && u.LoginId != session.User).Select(u =>
                new XElement(Roster + "item", new XAttribute("jid", u.LoginId + "@" + _domain), new XAttribute("name", u.Name), new XAttribute("subscription", "both"))))));
        else if (name == Carbons + "enable" || name == Carbons + "disable")
        {
            session.Carbons = name.LocalName == "enable";
            session.Send(Result(iq));
        }
        else if (name == ArchiveNs + "list")
            session.Send(Result(iq, ArchiveList(session.Bare, query!)));
        else if (name == ArchiveNs + "retrieve")
            session.Send(Result(iq, ArchiveChat(session.Bare, query!)));
        else if (name == XName.Get("ping", "urn:xmpp:ping") || name == XName.Get("session", "urn:ietf:params:xml:ns:xmpp-session"))
            session.Send(Result(iq));
        else
            session.Send(Error(iq, "service-unavailable"));
    }

    private XElement Result(XElement iq, params object[] content) =>
        new(Client + "iq", new XAttribute("type", "result"), new XAttribute("id", (string?) iq.Attribute("id") ?? ""),
            new XAttribute("from", (string?) iq.Attribute("to") ?? _domain), Recipient(iq), content);

    private XElement Error(XElement stanza, string condition, string type = "cancel") =>
        new(stanza.Name, new XAttribute("type", "error"), new XAttribute("id", (string?) stanza.Attribute("id") ?? ""),
            new XAttribute("from", (string?) stanza.Attribute("to") ?? _domain), Recipient(stanza),
            new XElement(Client + "error", new XAttribute("type", type), new XElement(Stanzas + condition)));

    private static XAttribute? Recipient(XElement stanza) => stanza.Attribute("from") is { } from ? new XAttribute("to", from.Value) : null;

    private static string Bare(string address) => address.Split('/')[0];
}
