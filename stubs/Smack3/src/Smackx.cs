// Stand-in for Smack 3 extensions (org.jivesoftware.smackx, .forward): chat states (XEP-0085), data forms
// (XEP-0004) and forwarded messages (XEP-0297).
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using System.Xml.Linq;
using org.jivesoftware.smack;
using org.jivesoftware.smack.packet;

namespace org.jivesoftware.smackx
{
	public sealed class ChatState : java.lang.Enum
	{
		public static readonly ChatState active = new ChatState("active", 0);
		public static readonly ChatState composing = new ChatState("composing", 1);
		public static readonly ChatState paused = new ChatState("paused", 2);
		public static readonly ChatState inactive = new ChatState("inactive", 3);
		public static readonly ChatState gone = new ChatState("gone", 4);
		internal static readonly ChatState[] Values = { active, composing, paused, inactive, gone };

		private ChatState(string name, int ordinal) : base(name, ordinal)
		{
		}
	}

	/// <summary>A message listener of a chat that is also told the peer's chat state.</summary>
	public interface ChatStateListener : MessageListener
	{
		void stateChanged(Chat chat, ChatState state);
	}

	/// <summary>Sends our chat state in a chat and tells the chat's ChatStateListeners the peer's.</summary>
	public sealed class ChatStateManager : java.lang.Object, ChatManagerListener, MessageListener
	{
		internal const string Namespace = "http://jabber.org/protocol/chatstates";
		private static readonly ConditionalWeakTable<Connection, ChatStateManager> Managers = new ConditionalWeakTable<Connection, ChatStateManager>();
		private readonly ConditionalWeakTable<Chat, ChatState> currentStates = new ConditionalWeakTable<Chat, ChatState>();

		private ChatStateManager(Connection connection)
		{
			// This stub only listens for chats, so ordinary outgoing messages carry no chat state,
			// but Smack 3's manager also intercepts outgoing chat messages and adds the active
			// state to them.
			connection.getChatManager().addChatListener(this);
		}

		public static ChatStateManager getInstance(Connection connection)
		{
			lock (Managers)
				return Managers.GetValue(connection, c => new ChatStateManager(c));
		}

		/// <summary>Sends the state in the chat unless it is the state last sent there.</summary>
		public void setCurrentState(ChatState newState, Chat chat)
		{
			if (chat == null || newState == null)
				throw new java.lang.IllegalArgumentException("Arguments cannot be null.");
			lock (currentStates)
			{
				if (currentStates.TryGetValue(chat, out ChatState last) && last == newState)
					return;
				currentStates.AddOrUpdate(chat, newState);
			}
			var message = new Message();
			message.addExtension(new ChatStateExtension(newState));
			chat.sendMessage(message);
		}

		public void chatCreated(Chat chat, bool createdLocally) => chat.addMessageListener(this);

		public void processMessage(Chat chat, Message message)
		{
			PacketExtension extension = message.Extensions.FirstOrDefault(e => e.getNamespace() == Namespace);
			ChatState state = ChatState.Values.FirstOrDefault(s => s.name() == extension?.getElementName());
			if (state == null)
				return;
			foreach (MessageListener listener in chat.Listeners())
				if (listener is ChatStateListener stateListener)
					stateListener.stateChanged(chat, state);
		}

		private sealed class ChatStateExtension : java.lang.Object, PacketExtension
		{
			private readonly ChatState state;

			internal ChatStateExtension(ChatState state) { this.state = state; }

			public string getElementName() => state.name();
			public string getNamespace() => Namespace;
			public string toXML() => "<" + state.name() + " xmlns=\"" + Namespace + "\"/>";
		}
	}

	/// <summary>A data form (jabber:x:data), such as the room configuration form that is submitted.</summary>
	public class Form : java.lang.Object
	{
		public const string TYPE_SUBMIT = "submit";

		private readonly string type;
		private readonly List<FormField> fields = new List<FormField>();

		public Form(string type) { this.type = type; }

		public void addField(FormField field) => fields.Add(field);

		internal string toXML() => "<x xmlns=\"jabber:x:data\" type=\"" + type + "\">" + string.Concat(fields.Select(f => f.toXML())) + "</x>";
	}

	public class FormField : java.lang.Object
	{
		public const string TYPE_BOOLEAN = "boolean";
		public const string TYPE_LIST_SINGLE = "list-single";
		public const string TYPE_TEXT_SINGLE = "text-single";

		private readonly string variable;
		private readonly List<string> values = new List<string>();
		private string type;

		public FormField(string variable) { this.variable = variable; }

		public void setType(string type) => this.type = type;
		public void addValue(string value) => values.Add(value);

		internal string toXML()
		{
			var sb = new StringBuilder("<field var=\"").Append(SecurityElement.Escape(variable)).Append('"');
			if (type != null)
				sb.Append(" type=\"").Append(type).Append('"');
			sb.Append('>');
			foreach (string value in values)
				sb.Append("<value>").Append(SecurityElement.Escape(value)).Append("</value>");
			return sb.Append("</field>").ToString();
		}
	}
}

namespace org.jivesoftware.smackx.forward
{
	/// <summary>A forwarded stanza with the delay that stamps it (XEP-0297).</summary>
	public class Forwarded : java.lang.Object, PacketExtension
	{
		internal const string Namespace = "urn:xmpp:forward:0";

		private readonly XElement delay;
		private readonly Packet forwardedPacket;

		internal Forwarded(XElement delay, Packet forwardedPacket)
		{
			this.delay = delay;
			this.forwardedPacket = forwardedPacket;
		}

		public Packet getForwardedPacket() => forwardedPacket;
		public string getElementName() => "forwarded";
		public string getNamespace() => Namespace;

		public string toXML() =>
			"<forwarded xmlns=\"" + Namespace + "\">" + (delay?.ToString(SaveOptions.DisableFormatting) ?? "") + forwardedPacket.toXML() + "</forwarded>";
	}
}

namespace org.jivesoftware.smackx.forward.provider
{
	public class ForwardedProvider : java.lang.Object, org.jivesoftware.smack.provider.PacketExtensionProvider
	{
		/// <summary>Parses the forwarded element on whose start tag the parser stands, up to its end tag.</summary>
		public PacketExtension parseExtension(org.xmlpull.v1.XmlPullParser parser)
		{
			XElement forwarded = PacketParser.ReadElement(parser);
			XElement message = forwarded.Elements().FirstOrDefault(e => e.Name.LocalName == "message");
			if (message == null)
				throw new java.lang.Exception("forwarded extension must contain a packet");
			XElement delay = forwarded.Elements().FirstOrDefault(e => e.Name.LocalName == "delay");
			return new Forwarded(delay, PacketParser.ParseMessage(message));
		}
	}
}
