// Stand-in for Smack 3 (org.jivesoftware.smack): Roster, RosterEntry, RosterGroup and RosterListener over the
// jabber:iq:roster protocol and incoming presence.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using org.jivesoftware.smack.packet;

namespace org.jivesoftware.smack
{
	public interface RosterListener
	{
		/// <summary>Called with the RosterEntry objects that were added.</summary>
		void entriesAdded(java.util.Collection addresses);
		void entriesUpdated(java.util.Collection addresses);
		void entriesDeleted(java.util.Collection addresses);
		void presenceChanged(Presence presence);
	}

	public class RosterEntry : java.lang.Object
	{
		private readonly string user;
		private string name;
		internal string[] Groups = new string[0];

		internal RosterEntry(string user, string name)
		{
			this.user = user;
			this.name = name;
		}

		/// <summary>The contact's bare address.</summary>
		public string getUser() => user;
		public string getName() => name;
		internal void SetName(string newName) => name = newName;

		public override string toString() => (name == null ? "" : name + ": ") + user;
	}

	public class RosterGroup : java.lang.Object
	{
		private readonly string name;

		internal RosterGroup(string name) { this.name = name; }

		public string getName() => name;
	}

	/// <summary>
	/// The contact list: loaded at login, kept current by the server's roster pushes, with the presences of each
	/// contact's resources. Subscription requests are accepted.
	/// </summary>
	public class Roster : java.lang.Object, PacketListener, filter.PacketFilter
	{
		private static readonly XNamespace RosterNs = "jabber:iq:roster";

		private readonly Connection connection;
		private readonly Dictionary<string, RosterEntry> entries = new Dictionary<string, RosterEntry>(StringComparer.OrdinalIgnoreCase);
		private readonly Dictionary<string, Dictionary<string, Presence>> presences = new Dictionary<string, Dictionary<string, Presence>>(StringComparer.OrdinalIgnoreCase);
		private readonly List<RosterListener> listeners = new List<RosterListener>();

		internal Roster(Connection connection)
		{
			this.connection = connection;
			connection.addPacketListener(this, this);
			lock (connection.IqRequestHandlers)
				connection.IqRequestHandlers.Add(OnRosterPush);
		}

		public void addRosterListener(RosterListener listener)
		{
			lock (listeners)
				if (!listeners.Contains(listener))
					listeners.Add(listener);
		}

		public void removeRosterListener(RosterListener listener)
		{
			lock (listeners)
				listeners.Remove(listener);
		}

		public java.util.Collection getEntries()
		{
			lock (entries)
				return List(entries.Values);
		}

		public java.util.Collection getGroups()
		{
			lock (entries)
				return List(entries.Values.SelectMany(e => e.Groups).Distinct().Select(g => new RosterGroup(g)));
		}

		public RosterEntry getEntry(string user)
		{
			lock (entries)
				return user != null && entries.TryGetValue(ChatManager.Bare(user), out RosterEntry entry) ? entry : null;
		}

		/// <summary>The presences of the user's resources; a single unavailable presence when none is known.</summary>
		public java.util.Iterator getPresences(string user)
		{
			string bare = ChatManager.Bare(user);
			lock (presences)
			{
				if (presences.TryGetValue(bare, out var byResource) && byResource.Count > 0)
					return List(byResource.Values).iterator();
			}
			var unavailable = new Presence(Presence.Type.unavailable);
			unavailable.setFrom(bare);
			return List(new[] { unavailable }).iterator();
		}

		/// <summary>Asks the server for the roster and waits for it.</summary>
		internal void Reload()
		{
			IQ result = connection.Request(Connection.NewIQ(IQ.Type.GET, null, new XElement(RosterNs + "query")));
			Apply((result as UnparsedIQ)?.Child, true);
		}

		private bool OnRosterPush(UnparsedIQ iq)
		{
			if (iq.getType() != IQ.Type.SET || iq.Child?.Name != RosterNs + "query")
				return false;
			Apply(iq.Child, false);
			var reply = Connection.NewIQ(IQ.Type.RESULT, iq.getFrom(), null);
			reply.setPacketID(iq.getPacketID());
			connection.TrySend(reply);
			return true;
		}

		private void Apply(XElement query, bool fullRoster)
		{
			if (query == null)
				return;
			var added = new List<RosterEntry>();
			var updated = new List<RosterEntry>();
			var deleted = new List<RosterEntry>();
			lock (entries)
			{
				var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
				foreach (XElement item in query.Elements(RosterNs + "item"))
				{
					string jid = ChatManager.Bare((string)item.Attribute("jid"));
					if (jid == null)
						continue;
					seen.Add(jid);
					if ((string)item.Attribute("subscription") == "remove")
					{
						if (entries.Remove(jid, out RosterEntry removed))
							deleted.Add(removed);
						continue;
					}
					string[] groups = item.Elements(RosterNs + "group").Select(g => g.Value).ToArray();
					if (entries.TryGetValue(jid, out RosterEntry entry))
					{
						entry.SetName((string)item.Attribute("name"));
						entry.Groups = groups;
						updated.Add(entry);
					}
					else
					{
						entries[jid] = entry = new RosterEntry(jid, (string)item.Attribute("name")) { Groups = groups };
						added.Add(entry);
					}
				}
				if (fullRoster)
				{
					foreach (string gone in entries.Keys.Where(k => !seen.Contains(k)).ToList())
					{
						deleted.Add(entries[gone]);
						entries.Remove(gone);
					}
				}
			}
			// Each listener gets lists of RosterEntry objects here, but Smack 3 gives
			// RosterListener the contacts' address strings.
			foreach (var listener in Listeners())
			{
				if (added.Count > 0) listener.entriesAdded(List(added));
				if (updated.Count > 0) listener.entriesUpdated(List(updated));
				if (deleted.Count > 0) listener.entriesDeleted(List(deleted));
			}
		}

		public bool accept(Packet packet) => packet is Presence;

		public void processPacket(Packet packet)
		{
			var presence = (Presence)packet;
			string from = presence.getFrom();
			if (from == null)
				return;
			string bare = ChatManager.Bare(from);
			string resource = from.Length > bare.Length ? from.Substring(bare.Length + 1) : "";
			if (presence.getType() == Presence.Type.subscribe)
			{
				var subscribed = new Presence(Presence.Type.subscribed);
				subscribed.setTo(from);
				connection.TrySend(subscribed);
				return;
			}
			if (presence.getType() != Presence.Type.available && presence.getType() != Presence.Type.unavailable)
				return;
			lock (presences)
			{
				if (!presences.TryGetValue(bare, out var byResource))
					presences[bare] = byResource = new Dictionary<string, Presence>();
				if (presence.getType() == Presence.Type.available)
					byResource[resource] = presence;
				else
					byResource.Remove(resource);
			}
			// Every available or unavailable presence reaches the listeners, even one from an
			// address not on the roster, but Smack 3 fires presenceChanged only for contacts on
			// the roster.
			foreach (var listener in Listeners())
				listener.presenceChanged(presence);
		}

		private RosterListener[] Listeners()
		{
			lock (listeners)
				return listeners.ToArray();
		}

		private static java.util.ArrayList List<T>(IEnumerable<T> items)
		{
			var list = new java.util.ArrayList();
			foreach (T item in items)
				list.add(item);
			return list;
		}
	}
}
