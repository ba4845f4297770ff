// Plain stand-in for the phone server: the chat rooms of its XMPP service (multi-user chat as the chat client uses it).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace PhoneServer.Xmpp;

public sealed partial class XmppServer
{
    private static readonly XNamespace Muc = "http://jabber.org/protocol/muc";
    private static readonly XNamespace MucUser = "http://jabber.org/protocol/muc#user";
    private static readonly XNamespace MucOwner = "http://jabber.org/protocol/muc#owner";
    private static readonly XNamespace DiscoInfo = "http://jabber.org/protocol/disco#info";
    private static readonly XNamespace DiscoItems = "http://jabber.org/protocol/disco#items";
    private static readonly XNamespace Data = "jabber:x:data";
    private static readonly XNamespace Delay = "jabber:x:delay";
    private readonly Dictionary<string, Room> _rooms = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>A room: its occupants by nickname with their presence, its subject and its messages.</summary>
    private sealed class Room(string jid)
    {
        public string Jid { get; } = jid;
        public bool Persistent { get; set; }
        public XElement? Subject { get; set; }
        public Dictionary<string, (XmppSession Session, XElement Presence)> Occupants { get; } = new();
        public List<(XElement Message, DateTime Time)> History { get; } = new();
    }

    /// <summary>Any sub-domain of the domain is the room service: the client names it after the domain.</summary>
    private bool IsRoomService(string address) => Bare(address).Split('@')[^1].EndsWith("." + _domain, StringComparison.OrdinalIgnoreCase);

    private void RoomStanza(XmppSession session, XElement stanza, string to)
    {
        lock (_rooms)
        {
            _rooms.TryGetValue(Bare(to), out Room? room);
            if (stanza.Name.LocalName == "presence")
                RoomPresence(session, stanza, room, to);
            else if (stanza.Name.LocalName == "message")
                RoomMessage(session, stanza, room);
            else if ((string?) stanza.Attribute("type") is "get" or "set")
                RoomIq(session, stanza, room, to);
        }
    }

    /// <summary>Entering (a new room is made, status 201) with the others' presences, history and subject; leaving.</summary>
    private void RoomPresence(XmppSession session, XElement presence, Room? room, string to)
    {
        string nick = to.Contains('/') ? to[(to.IndexOf('/') + 1)..] : "";
        string? own = room?.Occupants.FirstOrDefault(o => o.Value.Session == session).Key;
        if ((string?) presence.Attribute("type") == "unavailable")
        {
            if (room != null && own != null)
                Leave(room, own, presence);
            return;
        }
        if (nick.Length == 0 || room != null && own == null && room.Occupants.ContainsKey(nick))
        {
            session.Send(Error(presence, nick.Length == 0 ? "jid-malformed" : "conflict"));
            return;
        }
        bool created = room == null;
        room ??= _rooms[Bare(to)] = new Room(Bare(to));
        if (own == null)
            foreach (var (otherNick, other) in room.Occupants)
                session.Send(OccupantPresence(room, otherNick, other.Presence, other.Session, session.Jid));
        nick = own ?? nick;
        room.Occupants[nick] = (session, presence);
        foreach (var (_, occupant) in room.Occupants)
            occupant.Session.Send(OccupantPresence(room, nick, presence, session, occupant.Session.Jid,
                occupant.Session != session ? Array.Empty<int>() : created ? new[] { 110, 201 } : new[] { 110 }));
        if (own != null)
            return;
        XElement? history = presence.Element(Muc + "x")?.Element(Muc + "history");
        DateTime since = Time(history?.Attribute("since"), DateTime.MinValue);
        foreach (var (message, time) in room.History.Where(h => h.Time >= since).TakeLast((int?) history?.Attribute("maxstanzas") ?? int.MaxValue))
        {
            var copy = Addressed(message, session.Jid);
            copy.Add(new XElement(Delay + "x", new XAttribute("from", room.Jid), new XAttribute("stamp", time.ToString("yyyyMMdd'T'HH:mm:ss", CultureInfo.InvariantCulture))));
            session.Send(copy);
        }
        if (room.Subject != null)
            session.Send(Addressed(room.Subject, session.Jid));
    }

    private static XElement OccupantPresence(Room room, string nick, XElement presence, XmppSession who, string to, params int[] codes)
    {
        var copy = Addressed(presence, to);
        copy.Elements().Where(e => e.Name.Namespace == Muc || e.Name.Namespace == MucUser).Remove();
        copy.SetAttributeValue("from", room.Jid + "/" + nick);
        copy.Add(new XElement(MucUser + "x", new XElement(MucUser + "item", new XAttribute("affiliation", "none"),
                new XAttribute("role", (string?) presence.Attribute("type") == "unavailable" ? "none" : "participant"), new XAttribute("jid", who.Jid)),
            codes.Select(code => new XElement(MucUser + "status", new XAttribute("code", code)))));
        return copy;
    }

    /// <summary>Tells all occupants (the one leaving too) that the nickname left; a room that is not persistent ends with its last occupant.</summary>
    private void Leave(Room room, string nick, XElement presence)
    {
        XmppSession session = room.Occupants[nick].Session;
        foreach (var (_, occupant) in room.Occupants)
            occupant.Session.Send(OccupantPresence(room, nick, presence, session, occupant.Session.Jid, occupant.Session == session ? new[] { 110 } : Array.Empty<int>()));
        room.Occupants.Remove(nick);
        if (room.Occupants.Count == 0 && !room.Persistent)
            _rooms.Remove(room.Jid);
    }

    private void LeaveRooms(XmppSession session)
    {
        var unavailable = new XElement(Client + "presence", new XAttribute("from", session.Jid), new XAttribute("type", "unavailable"));
        lock (_rooms)
            foreach (var room in _rooms.Values.ToList())
                foreach (string nick in room.Occupants.Where(o => o.Value.Session == session).Select(o => o.Key).ToList())
                    Leave(room, nick, unavailable);
    }

    /// <summary>An occupant's group chat message (or subject) to all occupants, or its invitation passed on to the invitee.</summary>
    private void RoomMessage(XmppSession session, XElement message, Room? room)
    {
        string? nick = room?.Occupants.FirstOrDefault(o => o.Value.Session == session).Key;
        if (room == null || nick == null)
        {
            session.Send(Error(message, "not-acceptable"));
            return;
        }
        if (message.Element(MucUser + "x")?.Element(MucUser + "invite") is { } invite)
        {
            string invitee = (string?) invite.Attribute("to") ?? "";
            Deliver(invitee, new XElement(Client + "message", new XAttribute("from", room.Jid), new XAttribute("to", invitee),
                new XElement(MucUser + "x", new XElement(MucUser + "invite", new XAttribute("from", session.Bare), invite.Elements()))));
            return;
        }
        if ((string?) message.Attribute("type") != "groupchat")
            return;
        message.SetAttributeValue("from", room.Jid + "/" + nick);
        if (message.Element(Client + "body") != null)
            room.History.Add((message, DateTime.UtcNow));
        else if (message.Element(Client + "subject") != null)
            room.Subject = message;
        foreach (var (_, occupant) in room.Occupants)
            occupant.Session.Send(Addressed(message, occupant.Session.Jid));
    }

    /// <summary>Room discovery (the service's rooms, a room's info) and the owner's configuration form and destruction.</summary>
    private void RoomIq(XmppSession session, XElement iq, Room? room, string to)
    {
        XElement? query = iq.Elements().FirstOrDefault();
        if (!to.Contains('@') && query?.Name == DiscoItems + "query")
            session.Send(Result(iq, new XElement(DiscoItems + "query", _rooms.Values.Where(r => r.Jid.EndsWith("@" + to, StringComparison.OrdinalIgnoreCase))
                .Select(r => new XElement(DiscoItems + "item", new XAttribute("jid", r.Jid), new XAttribute("name", r.Jid.Split('@')[0]))))));
        else if (room == null || to.Contains('/'))
            session.Send(Error(iq, "item-not-found"));
        else if (query?.Name == DiscoInfo + "query")
            session.Send(Result(iq, new XElement(DiscoInfo + "query",
                new XElement(DiscoInfo + "identity", new XAttribute("category", "conference"), new XAttribute("type", "text"), new XAttribute("name", room.Jid.Split('@')[0])),
                new[] { Muc.NamespaceName, room.Persistent ? "muc_persistent" : "muc_temporary" }.Select(f => new XElement(DiscoInfo + "feature", new XAttribute("var", f))))));
        else if (query?.Name == MucOwner + "query" && query.Element(MucOwner + "destroy") is { } destroy)
        {
            foreach (var (nick, occupant) in room.Occupants)
                occupant.Session.Send(new XElement(Client + "presence", new XAttribute("from", room.Jid + "/" + nick), new XAttribute("to", occupant.Session.Jid), new XAttribute("type", "unavailable"),
                    new XElement(MucUser + "x", new XElement(MucUser + "item", new XAttribute("affiliation", "none"), new XAttribute("role", "none")),
                        new XElement(MucUser + "destroy", destroy.Attributes(), destroy.Elements().Select(e => new XElement(MucUser + e.Name.LocalName, e.Value))))));
            _rooms.Remove(room.Jid);
            session.Send(Result(iq));
        }
        else if (query?.Name == MucOwner + "query")
        {
            string? persistent = query.Descendants(Data + "field").FirstOrDefault(f => (string?) f.Attribute("var") == "muc#roomconfig_persistentroom")?.Element(Data + "value")?.Value;
            if (persistent != null)
                room.Persistent = persistent is "1" or "true";
            session.Send(Result(iq));
        }
        else
            session.Send(Error(iq, "service-unavailable"));
    }
}
