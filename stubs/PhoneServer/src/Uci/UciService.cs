// Plain stand-in for the phone server: its UCI side, an XMPP client of its own XMPP service.
using System;
using System.Collections.Generic;
using System.IO;
using de.cyteren.integration.uci.java.v30.types;

namespace PhoneServer.Uci;

/// <summary>Answers the UCI requests of the logged-in users and sends them their events.</summary>
public sealed class UciService : IUciHost, IDisposable
{
    /// <summary>The XMPP user that the client library sends its UCI requests to (resource "CYTEREN").</summary>
    public const string XmppUser = "cyteren.xmpp.uci";

    public UciService(IReadOnlyList<UserAccount> users, TextWriter log)
    {
        Users = users;
    }

    public IReadOnlyList<UserAccount> Users { get; }

    /// <summary>Logs in to the XMPP service at host:port as XmppUser with the secret.</summary>
    public void Start(string host, int xmppPort, string secret) => throw new NotImplementedException();

    public T Events<T>(string loginId) where T : class => throw new NotImplementedException();

    public void AddCallListEntry(string loginId, CallListEntry entry) => throw new NotImplementedException();

    public void AddVoicemailListEntry(string loginId, VoicemailListEntry entry) => throw new NotImplementedException();

    public void Dispose()
    {
    }
}
