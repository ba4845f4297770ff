// Plain stand-in for the phone server: its XMPP service (UCI and chat), its UCI side and its REST API, on one address.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using PhoneServer.Rest;
using PhoneServer.Uci;
using PhoneServer.Xmpp;

namespace PhoneServer;

/// <summary>
/// Starts the XMPP service on the UCI port, logs the UCI side in to it as the server's UCI user, and
/// serves the REST API on the web port. Port 0 takes a free port.
/// </summary>
public sealed class PhoneServerHost : IDisposable
{
    /// <summary>The users file that ships with the stand-in.</summary>
    public static readonly string DefaultUsersFile = Path.Combine(AppContext.BaseDirectory, "users.txt");

    private readonly string _address;
    private readonly TextWriter _log;
    private XmppServer? _xmpp;
    private UciService? _uci;
    private RestApi? _rest;

    public PhoneServerHost(string address, int uciPort, int webPort, IReadOnlyList<UserAccount> users, TextWriter? log = null)
    {
        _address = address;
        UciPort = uciPort;
        WebPort = webPort;
        Users = users;
        _log = log ?? TextWriter.Null;
    }

    public int UciPort { get; private set; }
    public int WebPort { get; private set; }
    public IReadOnlyList<UserAccount> Users { get; }

    public void Start()
    {
        // The UCI side's own account: a secret that only this process knows.
        string uciSecret = Guid.NewGuid().ToString("N");
        _xmpp = new XmppServer(IPAddress.Parse(_address), UciPort, Users, UciService.XmppUser, uciSecret, _log);
        _xmpp.Start();
        UciPort = _xmpp.Port;
        WebPort = WebPort == 0 ? FreePort() : WebPort;
        _uci = new UciService(Users, _log);
        _uci.Start(_address, UciPort, uciSecret);
        _rest = new RestApi(Users);
        _rest.Start($"http://{_address}:{WebPort}/");
        _log.WriteLine($"Phone server stand-in on {_address}: UCI and chat (XMPP) port {UciPort}, web port {WebPort}");
    }

    public void Dispose()
    {
        _rest?.Dispose();
        _uci?.Dispose();
        _xmpp?.Dispose();
    }

    private int FreePort()
    {
        var listener = new TcpListener(IPAddress.Parse(_address), 0);
        listener.Start();
        int port = ((IPEndPoint) listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
