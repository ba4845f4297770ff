// Plain stand-in for the phone server: one client connection of its XMPP service, with its XML stream.
using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;

namespace PhoneServer.Xmpp;

/// <summary>A client's stream: read element by element, written under a lock; its address once logged in.</summary>
internal sealed class XmppSession
{
    private static readonly UTF8Encoding Utf8 = new(false);
    private readonly TcpClient _tcp;
    private readonly object _writeLock = new();
    private Stream _stream;
    private SmackTransport.StanzaFramer? _framer;

    public XmppSession(TcpClient tcp)
    {
        _tcp = tcp;
        _stream = tcp.GetStream();
    }

    /// <summary>The account's login id, "" before login.</summary>
    public string User { get; set; } = "";
    public string Bare { get; set; } = "";
    public string Jid { get; set; } = "";
    public bool IsTls => _stream is SslStream;
    public bool Carbons { get; set; }

    /// <summary>The last available presence (from this address), null while unavailable.</summary>
    public XElement? Presence { get; set; }

    public void UseTls(X509Certificate2 certificate)
    {
        var ssl = new SslStream(_stream, false);
        ssl.AuthenticateAsServer(certificate);
        _stream = ssl;
        _framer = null;
    }

    /// <summary>Reads the client's stream header (the stream starts over) and answers with ours and the features.</summary>
    public bool OpenStream(string domain, string features)
    {
        _framer ??= new SmackTransport.StanzaFramer(_stream);
        if (_framer.ReadHeader() == null)
            return false;
        Send($"<?xml version='1.0'?><stream:stream xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams' from='{domain}' id='{Guid.NewGuid():N}' version='1.0'>"
             + $"<stream:features>{features}</stream:features>");
        return true;
    }

    /// <summary>The next top-level element, or null at the stream's end.</summary>
    public XElement? Read() => _framer!.ReadElement();

    public void Send(XElement stanza) => Send(stanza.ToString(SaveOptions.DisableFormatting));

    public void Send(string xml)
    {
        byte[] bytes = Utf8.GetBytes(xml);
        lock (_writeLock)
        {
            try
            {
                _stream.Write(bytes, 0, bytes.Length);
                _stream.Flush();
            }
            catch (Exception e) when (e is IOException or ObjectDisposedException)
            {
            }
        }
    }

    public void Close()
    {
        Send("</stream:stream>");
        _tcp.Close();
    }
}
