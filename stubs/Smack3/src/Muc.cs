// Stand-in for Smack 3 multi-user chat (org.jivesoftware.smackx.muc, XEP-0045): MultiUserChat, its listeners,
// DiscussionHistory, HostedRoom, RoomInfo and Occupant.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using org.jivesoftware.smack;
using org.jivesoftware.smack.packet;

namespace org.jivesoftware.smackx.muc
{
	public interface InvitationListener
	{
		void invitationReceived(Connection conn, string room, string inviter, string reason, string password, Message message);
	}

	public interface ParticipantStatusListener
	{
		/// <summary>Another occupant (room@service/nick) entered the room.</summary>
		void joined(string participant);
		void left(string participant);
	}

	public interface SubjectUpdatedListener
	{
		void subjectUpdated(string subject, string from);
	}

	/// <summary>The room history that the server sends on joining.</summary>
	public class DiscussionHistory : java.lang.Object
	{
		private int maxStanzas = -1;
		private java.util.Date since;

		public void setMaxStanzas(int maxStanzas) => this.maxStanzas = maxStanzas;
		public void setSince(java.util.Date since) => this.since = since;

		internal XElement ToXml()
		{
			var history = new XElement(MultiUserChat.Muc + "history");
			if (maxStanzas > -1)
				history.SetAttributeValue("maxstanzas", maxStanzas);
			if (since != null)
				history.SetAttributeValue("since", DateTimeOffset.FromUnixTimeMilliseconds(since.getTime()).UtcDateTime.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'"));
			return history;
		}
	}

	public class HostedRoom : java.lang.Object
	{
		private readonly string jid, name;

		internal HostedRoom(string jid, string name)
		{
			this.jid = jid;
			this.name = name;
		}

		public string getJid() => jid;
		public string getName() => name;
	}

	/// <summary>
	/// Smack 3's RoomInfo also gives the description, subject, occupant count and the other disco
	/// features, such as members-only or password-protected. This stub keeps only the room and
	/// whether it is persistent.
	/// </summary>
	public class RoomInfo : java.lang.Object
	{
		private readonly string room;
		private readonly bool persistent;

		internal RoomInfo(string room, bool persistent)
		{
			this.room = room;
			this.persistent = persistent;
		}

		public string getRoom() => room;
		public bool isPersistent() => persistent;
	}

	/// <summary>
	/// Smack 3's Occupant also reports the occupant's affiliation, role and nickname; this stub
	/// keeps only the real jid, which is null when the presence carries no muc#user item.
	/// </summary>
	public class Occupant : java.lang.Object
	{
		private readonly string jid;

		internal Occupant(string jid) { this.jid = jid; }

		/// <summary>The occupant's real address, when the room tells it.</summary>
		public string getJid() => jid;
	}

	/// <summary>A chat room: joining (or creating) it, its occupants, subject, messages and invitations.</summary>
	public class MultiUserChat : java.lang.Object, PacketListener, smack.filter.PacketFilter
	{
		internal static readonly XNamespace Muc = "http://jabber.org/protocol/muc";
		private static readonly XNamespace MucUser = "http://jabber.org/protocol/muc#user";
		private static readonly XNamespace MucOwner = "http://jabber.org/protocol/muc#owner";
		private static readonly XNamespace DiscoItems = "http://jabber.org/protocol/disco#items";
		private static readonly XNamespace DiscoInfo = "http://jabber.org/protocol/disco#info";
		private static readonly ConditionalWeakTable<InvitationListener, PacketListener> InvitationListeners = new ConditionalWeakTable<InvitationListener, PacketListener>();

		private readonly Connection connection;
		private readonly string room;
		private readonly Dictionary<string, Presence> occupants = new Dictionary<string, Presence>(StringComparer.OrdinalIgnoreCase);
		private readonly List<PacketListener> messageListeners = new List<PacketListener>();
		private readonly List<ParticipantStatusListener> participantListeners = new List<ParticipantStatusListener>();
		private readonly List<SubjectUpdatedListener> subjectListeners = new List<SubjectUpdatedListener>();
		private string nickname;
		private string subject;
		private volatile bool joined;

		public MultiUserChat(Connection connection, string room)
		{
			this.connection = connection;
			this.room = room.ToLowerInvariant();
		}

		public string getRoom() => room;
		public string getSubject() => subject;

		public static void addInvitationListener(Connection connection, InvitationListener listener)
		{
			PacketListener packetListener = new InvitationPacketListener(connection, listener);
			lock (InvitationListeners)
				InvitationListeners.AddOrUpdate(listener, packetListener);
			connection.addPacketListener(packetListener, (smack.filter.PacketFilter)packetListener);
		}

		public static void removeInvitationListener(Connection connection, InvitationListener listener)
		{
			lock (InvitationListeners)
				if (InvitationListeners.TryGetValue(listener, out PacketListener packetListener))
					connection.removePacketListener(packetListener);
		}

		/// <summary>The rooms of the MUC service, by service discovery.</summary>
		public static java.util.Collection getHostedRooms(Connection connection, string serviceName)
		{
			IQ result = connection.Request(Connection.NewIQ(IQ.Type.GET, serviceName, new XElement(DiscoItems + "query")));
			var rooms = new java.util.ArrayList();
			foreach (XElement item in (result as UnparsedIQ)?.Child?.Elements(DiscoItems + "item") ?? Enumerable.Empty<XElement>())
				rooms.add(new HostedRoom((string)item.Attribute("jid"), (string)item.Attribute("name")));
			return rooms;
		}

		public static RoomInfo getRoomInfo(Connection connection, string room)
		{
			IQ result = connection.Request(Connection.NewIQ(IQ.Type.GET, room, new XElement(DiscoInfo + "query")));
			bool persistent = (result as UnparsedIQ)?.Child?.Elements(DiscoInfo + "feature").Any(f => (string)f.Attribute("var") == "muc_persistent") ?? false;
			return new RoomInfo(room, persistent);
		}

		public void join(string nickname, string password) => join(nickname, password, null, Connection.ReplyTimeout);

		/// <summary>Enters the room with the nickname; throws XMPPException when the room refuses or does not answer.</summary>
		public void join(string nickname, string password, DiscussionHistory history, long timeout)
		{
			lock (this)
			{
				if (joined)
					leave();
				Enter(nickname, password, history, timeout);
			}
		}

		/// <summary>Creates the room by entering it; the server must confirm that it made a new room.</summary>
		public void create(string nickname)
		{
			lock (this)
			{
				if (joined)
					throw new java.lang.IllegalStateException("Creation failed - User already joined the room.");
				Presence presence = Enter(nickname, null, null, Connection.ReplyTimeout);
				var status = (presence.getExtension("x", MucUser.NamespaceName) as DefaultPacketExtension)?.Element.Elements(MucUser + "status");
				if (status == null || !status.Any(s => (string)s.Attribute("code") == "201"))
				{
					leave();
					throw new XMPPException("Creation failed - Missing acknowledge of room creation.");
				}
			}
		}

		private Presence Enter(string nick, string password, DiscussionHistory history, long timeout)
		{
			if (string.IsNullOrEmpty(nick))
				throw new java.lang.IllegalArgumentException("Nickname must not be null or blank.");
			string occupant = room + "/" + nick;
			var x = new XElement(Muc + "x");
			if (!string.IsNullOrEmpty(password))
				x.Add(new XElement(Muc + "password", password));
			if (history != null)
				x.Add(history.ToXml());
			var presence = new Presence(Presence.Type.available);
			presence.setTo(occupant);
			presence.addExtension(new DefaultPacketExtension(x));
			nickname = nick;
			connection.addPacketListener(this, this);
			PacketCollector collector = connection.CreateCollector(p => p is Presence && string.Equals(p.getFrom(), occupant, StringComparison.OrdinalIgnoreCase));
			Presence reply;
			try
			{
				connection.sendPacket(presence);
				reply = (Presence)collector.NextResult(timeout);
			}
			finally
			{
				collector.Cancel();
			}
			if (reply == null || reply.getError() != null)
			{
				connection.removePacketListener(this);
				throw reply == null ? new XMPPException("No response from server.") : new XMPPException(reply.getError());
			}
			joined = true;
			return reply;
		}

		public void leave()
		{
			lock (this)
			{
				if (!joined)
					return;
				var presence = new Presence(Presence.Type.unavailable);
				presence.setTo(room + "/" + nickname);
				connection.TrySend(presence);
				Left();
			}
		}

		private void Left()
		{
			joined = false;
			lock (occupants)
				occupants.Clear();
			connection.removePacketListener(this);
		}

		public void sendConfigurationForm(Form form) =>
			connection.Request(Connection.NewIQ(IQ.Type.SET, room, XElement.Parse("<query xmlns=\"" + MucOwner.NamespaceName + "\">" + form.toXML() + "</query>")));

		/// <summary>Destroys the room; its occupants are told the reason and the room to go to instead.</summary>
		public void destroy(string reason, string alternateJID)
		{
			var destroy = new XElement(MucOwner + "destroy");
			if (!string.IsNullOrEmpty(alternateJID))
				destroy.SetAttributeValue("jid", alternateJID);
			if (reason != null)
				destroy.Add(new XElement(MucOwner + "reason", reason));
			connection.Request(Connection.NewIQ(IQ.Type.SET, room, new XElement(MucOwner + "query", destroy)));
			lock (this)
				Left();
		}

		/// <summary>Sets the room's subject and waits until the room echoes it.</summary>
		public void changeSubject(string newSubject)
		{
			var message = new Message(room, Message.Type.groupchat);
			message.setSubject(newSubject);
			PacketCollector collector = connection.CreateCollector(p => p is Message m && IsFromRoom(m) && (m.getSubject() == newSubject || m.getError() != null));
			Packet answer;
			try
			{
				connection.sendPacket(message);
				answer = collector.NextResult(Connection.ReplyTimeout);
			}
			finally
			{
				collector.Cancel();
			}
			if (answer == null)
				throw new XMPPException("No response from server.");
			if (answer.getError() != null)
				throw new XMPPException(answer.getError());
		}

		public void invite(string user, string reason)
		{
			var invite = new XElement(MucUser + "invite", new XAttribute("to", user));
			if (reason != null)
				invite.Add(new XElement(MucUser + "reason", reason));
			var message = new Message();
			message.setTo(room);
			message.addExtension(new DefaultPacketExtension(new XElement(MucUser + "x", invite)));
			connection.sendPacket(message);
		}

		/// <summary>
		/// Smack 3 sends the given message as it is and leaves addressing to createMessage; this
		/// stub also sets the message's recipient to the room and its type to groupchat before
		/// sending.
		/// </summary>
		public void sendMessage(Message message)
		{
			message.setTo(room);
			message.setType(Message.Type.groupchat);
			connection.sendPacket(message);
		}

		/// <summary>The addresses (room@service/nick) of the room's occupants.</summary>
		public java.util.Iterator getOccupants()
		{
			var list = new java.util.ArrayList();
			lock (occupants)
				foreach (string occupant in occupants.Keys)
					list.add(occupant);
			return list.iterator();
		}

		public Occupant getOccupant(string user)
		{
			Presence presence;
			lock (occupants)
				if (!occupants.TryGetValue(user, out presence))
					return null;
			var item = (presence.getExtension("x", MucUser.NamespaceName) as DefaultPacketExtension)?.Element.Element(MucUser + "item");
			return new Occupant((string)item?.Attribute("jid"));
		}

		/// <summary>
		/// Unlike Smack 3, which registers a message listener on the connection at once, this stub
		/// keeps it in a list that processPacket feeds. That happens only while this room is
		/// registered with the connection, from Enter until Left, so group chat messages that come
		/// before joining or after leaving never reach it.
		/// </summary>
		public void addMessageListener(PacketListener listener) { lock (messageListeners) messageListeners.Add(listener); }
		public void removeMessageListener(PacketListener listener) { lock (messageListeners) messageListeners.Remove(listener); }
		public void addParticipantStatusListener(ParticipantStatusListener listener) { lock (participantListeners) participantListeners.Add(listener); }
		public void removeParticipantStatusListener(ParticipantStatusListener listener) { lock (participantListeners) participantListeners.Remove(listener); }
		public void addSubjectUpdatedListener(SubjectUpdatedListener listener) { lock (subjectListeners) subjectListeners.Add(listener); }
		public void removeSubjectUpdatedListener(SubjectUpdatedListener listener) { lock (subjectListeners) subjectListeners.Remove(listener); }

		private bool IsFromRoom(Packet packet) => string.Equals(ChatManager.Bare(packet.getFrom()), room, StringComparison.OrdinalIgnoreCase);

		public bool accept(Packet packet) => IsFromRoom(packet);

		/// <summary>The room's packets: presences keep the occupant list, group chat messages carry text and subject.</summary>
		public void processPacket(Packet packet)
		{
			if (packet is Presence presence)
			{
				string from = presence.getFrom();
				bool own = string.Equals(from, room + "/" + nickname, StringComparison.OrdinalIgnoreCase);
				bool isNew;
				lock (occupants)
				{
					isNew = !occupants.ContainsKey(from);
					if (presence.getType() == Presence.Type.available)
						occupants[from] = presence;
					else
						occupants.Remove(from);
				}
				if (own && presence.getType() == Presence.Type.unavailable)
				{
					Left();
					return;
				}
				if (own || (presence.getType() == Presence.Type.available && !isNew))
					return;
				ParticipantStatusListener[] listeners;
				lock (participantListeners)
					listeners = participantListeners.ToArray();
				// Smack 3 reports a departure that carries a kick, ban or nickname-change status
				// code through its own ParticipantStatusListener callback rather than left. This
				// stub's listener has only joined and left, so every departure of a known occupant
				// is told as left.
				foreach (var listener in listeners)
				{
					if (presence.getType() == Presence.Type.available)
						listener.joined(from);
					else if (!isNew)
						listener.left(from);
				}
			}
			else if (packet is Message message && message.getType() == Message.Type.groupchat)
			{
				if (message.getSubject() != null && message.getBody() == null)
				{
					subject = message.getSubject();
					SubjectUpdatedListener[] listeners;
					lock (subjectListeners)
						listeners = subjectListeners.ToArray();
					foreach (var listener in listeners)
						listener.subjectUpdated(subject, message.getFrom());
				}
				PacketListener[] messageListenersNow;
				lock (messageListeners)
					messageListenersNow = messageListeners.ToArray();
				foreach (var listener in messageListenersNow)
					listener.processPacket(message);
			}
		}

		/// <summary>Hands invitations (muc#user invite in a message) to an InvitationListener.</summary>
		private sealed class InvitationPacketListener : java.lang.Object, PacketListener, smack.filter.PacketFilter
		{
			private readonly Connection connection;
			private readonly InvitationListener listener;

			internal InvitationPacketListener(Connection connection, InvitationListener listener)
			{
				this.connection = connection;
				this.listener = listener;
			}

			public bool accept(Packet packet) => packet is Message m && Invite(m) != null;

			public void processPacket(Packet packet)
			{
				var message = (Message)packet;
				XElement x = Invite(message).Parent;
				XElement invite = x.Element(MucUser + "invite");
				listener.invitationReceived(connection, message.getFrom(), (string)invite.Attribute("from"), invite.Element(MucUser + "reason")?.Value,
					x.Element(MucUser + "password")?.Value, message);
			}

			private static XElement Invite(Message message) =>
				(message.getExtension("x", MucUser.NamespaceName) as DefaultPacketExtension)?.Element.Element(MucUser + "invite");
		}
	}
}
