// Plain stand-in for the phone server: one client connection of its XMPP service, with its XML stream.
using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace PhoneServer.Xmpp;

/// <summary>A client's stream: read element by element, written under a lock; its address once logged in.</summary>
internal sealed class XmppSession
{
    private static readonly UTF8Encoding Utf8 = new(false);
    private readonly TcpClient _tcp;
    private readonly object _writeLock = new();
    private Stream _stream;
    private XmlReader _reader;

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
    }

    /// <summary>Reads the client's stream header (a new reader: the stream starts over) and answers with ours and the features.</summary>
    public bool OpenStream(string domain, string features)
    {
        var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, IgnoreComments = true, IgnoreProcessingInstructions = true, CloseInput = false };
        _reader = XmlReader.Create(new StreamReader(_stream, Utf8, false, 4096, true), settings);
        while (_reader.Read())
        {
            if (_reader.NodeType == XmlNodeType.Element && _reader.LocalName == "stream")
            {
                Send($"<?xml version='1.0'?><stream:stream xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams' from='{domain}' id='{Guid.NewGuid():N}' version='1.0'>"
                     + $"<stream:features>{features}</stream:features>");
                return true;
            }
        }
        return false;
    }

    /// <summary>The next top-level element, or null at the stream's end; built node by node so nothing past it is read.</summary>
    public XElement? Read()
    {
        XElement? current = null;
        while (_reader.Read())
        {
            switch (_reader.NodeType)
            {
                case XmlNodeType.Element:
                    var element = new XElement(XName.Get(_reader.LocalName, _reader.NamespaceURI));
                    if (_reader.MoveToFirstAttribute())
                    {
                        do
                        {
                            if (_reader.Prefix != "xmlns" && _reader.LocalName != "xmlns")
                                element.SetAttributeValue(XName.Get(_reader.LocalName, _reader.NamespaceURI), _reader.Value);
                        } while (_reader.MoveToNextAttribute());
                        _reader.MoveToElement();
                    }
                    current?.Add(element);
                    if (!_reader.IsEmptyElement)
                        current = element;
                    else if (current == null)
                        return element;
                    break;
                case XmlNodeType.EndElement:
                    if (current?.Parent == null)
                        return current;
                    current = current.Parent;
                    break;
                case XmlNodeType.Text:
                case XmlNodeType.CDATA:
                case XmlNodeType.SignificantWhitespace:
                case XmlNodeType.Whitespace:
                    current?.Add(new XText(_reader.Value));
                    break;
            }
        }
        return null;
    }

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

    /// <summary>Ends the stream, with a stream error when given (e.g. "conflict").</summary>
    public void Close(string? error = null)
    {
        Send(error == null ? "</stream:stream>" : $"<stream:error><{error} xmlns='urn:ietf:params:xml:ns:xmpp-streams'/></stream:error></stream:stream>");
        _tcp.Close();
    }
}
