// Stand-in for Smack 3 (org.jivesoftware.smack): Chat, ChatManager and their listeners.
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using org.jivesoftware.smack.filter;
using org.jivesoftware.smack.packet;

namespace org.jivesoftware.smack
{
	public interface MessageListener
	{
		void processMessage(Chat chat, Message message);
	}

	public interface ChatManagerListener
	{
		void chatCreated(Chat chat, bool createdLocally);
	}

	/// <summary>A one-to-one conversation with a participant, tied together by a thread id.</summary>
	public class Chat : java.lang.Object
	{
		private readonly ChatManager chatManager;
		private readonly string participant;
		private readonly string threadID;
		private readonly List<MessageListener> listeners = new List<MessageListener>();

		internal Chat(ChatManager chatManager, string participant, string threadID)
		{
			this.chatManager = chatManager;
			this.participant = participant;
			this.threadID = threadID;
		}

		public string getParticipant() => participant;
		public string getThreadID() => threadID;

		public void addMessageListener(MessageListener listener)
		{
			if (listener == null)
				return;
			lock (listeners)
				if (!listeners.Contains(listener))
					listeners.Add(listener);
		}

		public void removeMessageListener(MessageListener listener)
		{
			lock (listeners)
				listeners.Remove(listener);
		}

		internal MessageListener[] Listeners()
		{
			lock (listeners)
				return listeners.ToArray();
		}

		/// <summary>Sends the message to the participant as a chat message of this chat's thread.</summary>
		public void sendMessage(Message message)
		{
			message.setTo(participant);
			message.setType(Message.Type.chat);
			message.setThread(threadID);
			chatManager.Connection.sendPacket(message);
		}

		/// <summary>
		/// Listeners get the message as it arrived, and a message sent without a thread id keeps
		/// none. Smack's Chat first writes the chat's thread id into each message it delivers.
		/// </summary>
		internal void Deliver(Message message)
		{
			foreach (var listener in Listeners())
				listener.processMessage(this, message);
		}
	}

	/// <summary>Creates chats and routes incoming chat messages to them, by thread id or by the sender's address.</summary>
	public class ChatManager : java.lang.Object, PacketFilter, PacketListener
	{
		public sealed class MatchMode : java.lang.Enum
		{
			public static readonly MatchMode NONE = new MatchMode("NONE", 0);
			public static readonly MatchMode SUPPLIED_JID = new MatchMode("SUPPLIED_JID", 1);
			public static readonly MatchMode BARE_JID = new MatchMode("BARE_JID", 2);

			private MatchMode(string name, int ordinal) : base(name, ordinal)
			{
			}
		}

		private static long threadCounter;
		private static readonly string ThreadPrefix = System.Guid.NewGuid().ToString("N").Substring(0, 5);

		internal readonly Connection Connection;
		private readonly List<Chat> chats = new List<Chat>();
		private readonly List<ChatManagerListener> listeners = new List<ChatManagerListener>();
		private MatchMode matchMode = MatchMode.SUPPLIED_JID;

		internal ChatManager(Connection connection)
		{
			Connection = connection;
			connection.addPacketListener(this, this);
		}

		public void setMatchMode(MatchMode matchMode) => this.matchMode = matchMode;

		public void addChatListener(ChatManagerListener listener)
		{
			lock (listeners)
				if (!listeners.Contains(listener))
					listeners.Add(listener);
		}

		public void removeChatListener(ChatManagerListener listener)
		{
			lock (listeners)
				listeners.Remove(listener);
		}

		public Chat createChat(string userJID, MessageListener listener) =>
			CreateChat(userJID, ThreadPrefix + Interlocked.Increment(ref threadCounter), true, listener);

		private Chat CreateChat(string userJID, string threadID, bool createdLocally, MessageListener listener)
		{
			var chat = new Chat(this, userJID, threadID);
			chat.addMessageListener(listener);
			lock (chats)
				chats.Add(chat);
			ChatManagerListener[] current;
			lock (listeners)
				current = listeners.ToArray();
			foreach (var l in current)
				l.chatCreated(chat, createdLocally);
			return chat;
		}

		/// <summary>Chat messages: every message that is not a group chat or headline message.</summary>
		public bool accept(Packet packet) =>
			packet is Message message && message.getType() != Message.Type.groupchat && message.getType() != Message.Type.headline;

		public void processPacket(Packet packet)
		{
			var message = (Message)packet;
			string from = message.getFrom();
			if (from == null)
				return;
			Chat chat = Find(message.getThread(), from);
			if (chat == null)
			{
				if (message.getBody() == null)
					return;
				chat = CreateChat(from, message.getThread() ?? ThreadPrefix + Interlocked.Increment(ref threadCounter), false, null);
			}
			chat.Deliver(message);
		}

		private Chat Find(string thread, string from)
		{
			lock (chats)
			{
				if (thread != null)
				{
					Chat byThread = chats.FirstOrDefault(c => c.getThreadID() == thread);
					if (byThread != null)
						return byThread;
				}
				if (matchMode == MatchMode.NONE)
					return null;
				// Participants are compared ignoring case. Smack looks a chat up by its JID string
				// as the key of a map, so there a match needs the same case.
				Chat exact = chats.LastOrDefault(c => string.Equals(c.getParticipant(), from, System.StringComparison.OrdinalIgnoreCase));
				if (exact != null || matchMode == MatchMode.SUPPLIED_JID)
					return exact;
				return chats.LastOrDefault(c => string.Equals(Bare(c.getParticipant()), Bare(from), System.StringComparison.OrdinalIgnoreCase));
			}
		}

		internal static string Bare(string jid)
		{
			int slash = jid?.IndexOf('/') ?? -1;
			return slash < 0 ? jid : jid.Substring(0, slash);
		}
	}
}
