// Plain stand-in for the phone server: the message archive of its XMPP service (urn:xmpp:archive list and retrieve).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace PhoneServer.Xmpp;

public sealed partial class XmppServer
{
    private static readonly XNamespace ArchiveNs = "urn:xmpp:archive";
    private static readonly XNamespace Rsm = "http://jabber.org/protocol/rsm";
    private readonly List<Archived> _archive = new();

    /// <summary>A chat message that the server routed, as one side (the owner) sees it.</summary>
    private sealed record Archived(string Owner, string With, bool Outbound, string Body, string? Id, DateTime Time);

    private void Archive(string from, string to, string body, string? id)
    {
        var now = DateTime.UtcNow;
        lock (_archive)
        {
            _archive.Add(new Archived(from, to, true, body, id, now));
            _archive.Add(new Archived(to, from, false, body, id, now));
        }
    }

    /// <summary>One collection per owner and peer, starting at their first message; listed when it has messages in the asked time range.</summary>
    private XElement ArchiveList(string owner, XElement list)
    {
        DateTime start = Time(list.Attribute("start"), DateTime.MinValue), end = Time(list.Attribute("end"), DateTime.MaxValue);
        string with = Bare((string?) list.Attribute("with") ?? "");
        List<List<Archived>> collections;
        lock (_archive)
            collections = _archive.Where(a => a.Owner == owner && (with.Length == 0 || a.With == with)).GroupBy(a => a.With).Select(g => g.ToList())
                .Where(c => c[^1].Time >= start && c[0].Time <= end).OrderBy(c => c[0].Time).ToList();
        return new XElement(ArchiveNs + "list", Page(list, collections, c =>
            new XElement(ArchiveNs + "chat", new XAttribute("with", c[0].With), new XAttribute("start", Stamp(c[0].Time)))));
    }

    /// <summary>The messages of the owner's collection with the peer; secs counts from the collection's start.</summary>
    private XElement ArchiveChat(string owner, XElement retrieve)
    {
        string with = Bare((string?) retrieve.Attribute("with") ?? "");
        List<Archived> messages;
        lock (_archive)
            messages = _archive.Where(a => a.Owner == owner && a.With == with).ToList();
        DateTime start = messages.Count > 0 ? messages[0].Time : DateTime.UtcNow;
        return new XElement(ArchiveNs + "chat", new XAttribute("with", with), new XAttribute("start", Stamp(start)), Page(retrieve, messages, m =>
            new XElement(ArchiveNs + (m.Outbound ? "to" : "from"), new XAttribute("secs", (int) (m.Time - start).TotalSeconds),
                new XElement(ArchiveNs + "body", m.Body), new XElement(ArchiveNs + "messageid", m.Id ?? ""))));
    }

    /// <summary>The page that the request's result set asks for (max, index), then the set with its first index and the count.</summary>
    private static List<XElement> Page<T>(XElement request, List<T> items, Func<T, XElement> item)
    {
        XElement? set = request.Element(Rsm + "set");
        int index = (int?) set?.Element(Rsm + "index") ?? 0, max = (int?) set?.Element(Rsm + "max") ?? items.Count;
        var page = items.Skip(index).Take(max).Select(item).ToList();
        page.Add(new XElement(Rsm + "set", page.Count == 0 ? null : new[] { new XElement(Rsm + "first", new XAttribute("index", index), index), new XElement(Rsm + "last", index + page.Count - 1) },
            new XElement(Rsm + "count", items.Count)));
        return page;
    }

    private static DateTime Time(XAttribute? attribute, DateTime none) =>
        attribute == null ? none : DateTime.Parse(attribute.Value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);

    private static string Stamp(DateTime utc) => utc.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture);
}
