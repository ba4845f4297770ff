// Plain stand-in for the phone server: its XMPP service (the UCI transport and the chat).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace PhoneServer.Xmpp;

/// <summary>The XMPP service: the users' accounts and one more for the server's UCI side.</summary>
public sealed class XmppServer : IDisposable
{
    public XmppServer(IPAddress address, int port, IReadOnlyList<UserAccount> users, string serviceUser, string serviceSecret, TextWriter log)
    {
        Port = port;
    }

    /// <summary>The port listened on (a free one when 0 was given), once started.</summary>
    public int Port { get; private set; }

    public void Start() => throw new NotImplementedException();

    public void Dispose()
    {
    }
}
