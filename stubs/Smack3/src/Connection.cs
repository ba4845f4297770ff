// Stand-in for Smack 3 (org.jivesoftware.smack): ConnectionConfiguration, Connection/XMPPConnection over the shared
// XMPP stream, listeners, packet collectors, automatic reconnection and XMPPException.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Xml.Linq;
using org.jivesoftware.smack.filter;
using org.jivesoftware.smack.packet;
using SmackTransport;

namespace org.jivesoftware.smack
{
	/// <summary>
	/// Imitates Smack's connection layer over an XmppStream. ConnectionConfiguration turns its
	/// security mode and certificate flags into the TLS validation callback that connect passes to
	/// the stream. login authenticates with SASL or iq-auth, then starts reading, reloads the
	/// roster and sends an available presence. Each incoming stanza is parsed and offered to every
	/// collector whose filter matches. A get or set iq that no collector took goes to the request
	/// handlers, or gets a service-unavailable error if none handles it, and the packet is then
	/// queued to the packet listeners one after another. A close with an error while the connection
	/// is still wanted tells the connection listeners and, unless the condition is conflict, starts
	/// a thread that retries connect and login after each ten-second countdown.
	/// </summary>
	public class ConnectionConfiguration : java.lang.Object
	{
		public sealed class SecurityMode : java.lang.Enum
		{
			public static readonly SecurityMode required = new SecurityMode("required", 0);
			public static readonly SecurityMode enabled = new SecurityMode("enabled", 1);
			public static readonly SecurityMode disabled = new SecurityMode("disabled", 2);

			private SecurityMode(string name, int ordinal) : base(name, ordinal)
			{
			}
		}

		internal readonly string Host;
		internal readonly int Port;
		internal SecurityMode Security = SecurityMode.enabled;
		internal bool SelfSignedCertificateEnabled, VerifyChainEnabled = true, VerifyRootCAEnabled = true,
			SaslAuthenticationEnabled = true, NotMatchingDomainCheckEnabled = true, ExpiredCertificatesCheckEnabled = true;

		/// <summary>The server at host:port; its service name is the host until the server tells its own.</summary>
		public ConnectionConfiguration(string host, int port)
		{
			Host = host;
			Port = port;
		}

		public void setSecurityMode(SecurityMode securityMode) => Security = securityMode;
		public void setSelfSignedCertificateEnabled(bool enabled) => SelfSignedCertificateEnabled = enabled;
		public void setVerifyChainEnabled(bool enabled) => VerifyChainEnabled = enabled;
		public void setVerifyRootCAEnabled(bool enabled) => VerifyRootCAEnabled = enabled;
		public void setSASLAuthenticationEnabled(bool enabled) => SaslAuthenticationEnabled = enabled;
		public void setNotMatchingDomainCheckEnabled(bool enabled) => NotMatchingDomainCheckEnabled = enabled;
		public void setExpiredCertificatesCheckEnabled(bool enabled) => ExpiredCertificatesCheckEnabled = enabled;

		/// <summary>The certificate checks that these settings leave on.</summary>
		internal bool Validate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			if ((errors & SslPolicyErrors.RemoteCertificateNameMismatch) != 0 && NotMatchingDomainCheckEnabled)
				return false;
			if ((errors & SslPolicyErrors.RemoteCertificateNotAvailable) != 0)
				return false;
			if ((errors & SslPolicyErrors.RemoteCertificateChainErrors) == 0 || chain == null)
				return true;
			foreach (X509ChainStatus status in chain.ChainStatus)
			{
				bool allowed = status.Status switch
				{
					X509ChainStatusFlags.NoError => true,
					X509ChainStatusFlags.NotTimeValid or X509ChainStatusFlags.NotTimeNested => !ExpiredCertificatesCheckEnabled,
					X509ChainStatusFlags.UntrustedRoot => SelfSignedCertificateEnabled || !VerifyRootCAEnabled,
					_ => !VerifyChainEnabled,
				};
				if (!allowed)
					return false;
			}
			return true;
		}
	}

	public interface ConnectionListener
	{
		void connectionClosed();
		void connectionClosedOnError(java.lang.Exception e);
		void reconnectingIn(int seconds);
		void reconnectionSuccessful();
		void reconnectionFailed(java.lang.Exception e);
	}

	public interface PacketListener
	{
		void processPacket(Packet packet);
	}

	public class XMPPException : java.lang.Exception
	{
		private readonly StreamError streamError;
		private readonly XMPPError error;

		public XMPPException(string message) : base(message)
		{
		}

		public XMPPException(string message, Exception cause) : base(message, cause)
		{
		}

		public XMPPException(XMPPError error) : base(error.toString())
		{
			this.error = error;
		}

		public XMPPException(StreamError streamError) : base(streamError.toString())
		{
			this.streamError = streamError;
		}

		public StreamError getStreamError() => streamError;
		public XMPPError getXMPPError() => error;
	}

	/// <summary>Collects the incoming packets that pass its filter, for a thread that waits for a reply.</summary>
	internal sealed class PacketCollector
	{
		private readonly BlockingCollection<Packet> queue = new BlockingCollection<Packet>();
		private readonly Connection connection;
		internal readonly Func<Packet, bool> Filter;

		internal PacketCollector(Connection connection, Func<Packet, bool> filter)
		{
			this.connection = connection;
			Filter = filter;
		}

		internal void Offer(Packet packet) => queue.Add(packet);

		internal Packet NextResult(long timeoutMillis) => queue.TryTake(out Packet packet, TimeSpan.FromMilliseconds(Math.Max(0, timeoutMillis))) ? packet : null;

		internal void Cancel() => connection.RemoveCollector(this);
	}

	/// <summary>
	/// A connection to an XMPP server. Incoming packets go first to the collectors (on the reader thread), then to
	/// the packet listeners on one listener thread, in order.
	/// </summary>
	public abstract class Connection : java.lang.Object
	{
		internal const long ReplyTimeout = 5000;

		private readonly ConnectionConfiguration config;
		private readonly List<ConnectionListener> connectionListeners = new List<ConnectionListener>();
		private readonly List<KeyValuePair<PacketListener, PacketFilter>> packetListeners = new List<KeyValuePair<PacketListener, PacketFilter>>();
		private readonly List<PacketCollector> collectors = new List<PacketCollector>();
		private System.Threading.Tasks.Task listenerChain = System.Threading.Tasks.Task.CompletedTask;
		private readonly Roster roster;
		private XmppStream stream;
		private string loginName, password, resource;
		private volatile bool authenticated;
		private ChatManager chatManager;
		private volatile bool wantConnected;

		/// <summary>Handlers of incoming iq requests that no provider parsed; true when handled.</summary>
		internal readonly List<Func<UnparsedIQ, bool>> IqRequestHandlers = new List<Func<UnparsedIQ, bool>>();

		/// <summary>The features that service discovery names for this client.</summary>
		internal readonly HashSet<string> Features = new HashSet<string> { "http://jabber.org/protocol/disco#info", "http://jabber.org/protocol/muc", "http://jabber.org/protocol/chatstates" };

		protected Connection(ConnectionConfiguration config)
		{
			this.config = config;
			roster = new Roster(this);
			IqRequestHandlers.Add(AnswerDiscoInfo);
		}

		public bool isConnected() => stream != null && stream.IsConnected;
		public bool isAuthenticated() => isConnected() && authenticated;
		public string getServiceName() => stream?.Domain ?? config.Host;
		public Roster getRoster() => roster;

		public ChatManager getChatManager()
		{
			lock (this)
				return chatManager ??= new ChatManager(this);
		}

		public void connect()
		{
			var security = config.Security == ConnectionConfiguration.SecurityMode.required ? StreamSecurity.Required
				: config.Security == ConnectionConfiguration.SecurityMode.disabled ? StreamSecurity.Disabled : StreamSecurity.IfPossible;
			var newStream = new XmppStream(config.Host, config.Port, config.Host, security, config.Validate);
			try
			{
				newStream.Connect((int)ReplyTimeout * 6);
			}
			catch (Exception e)
			{
				throw new XMPPException("XMPPError connecting to " + config.Host + ":" + config.Port + ".", e);
			}
			stream = newStream;
			wantConnected = true;
		}

		public void login(string username, string password, string resource)
		{
			XmppStream s = stream;
			if (s == null || !s.IsConnected)
				throw new java.lang.IllegalStateException("Not connected to server.");
			try
			{
				if (config.SaslAuthenticationEnabled)
					s.LoginSasl(username, password, resource);
				else
					s.LoginIqAuth(username, password, resource);
			}
			catch (XmppStreamException e)
			{
				throw new XMPPException(new XMPPError(e.Condition, e.Message));
			}
			catch (Exception e)
			{
				throw new XMPPException(e.Message, e);
			}
			loginName = username;
			this.password = password;
			this.resource = resource;
			authenticated = true;
			s.StanzaReceived = OnStanza;
			s.Closed = OnClosed;
			s.StartReading();
			roster.Reload();
			sendPacket(new Presence(Presence.Type.available));
		}

		public void disconnect(Presence unavailablePresence)
		{
			wantConnected = false;
			XmppStream s = stream;
			if (s == null || !s.IsConnected)
				return;
			try
			{
				s.Send(unavailablePresence.toXML());
			}
			catch (IOException)
			{
			}
			authenticated = false;
			s.Shutdown(true);
			foreach (var listener in ConnectionListeners())
				listener.connectionClosed();
		}

		public void sendPacket(Packet packet)
		{
			XmppStream s = stream;
			if (s == null || !s.IsConnected)
				throw new java.lang.IllegalStateException("Not connected to server.");
			try
			{
				s.Send(packet.toXML());
			}
			catch (IOException e)
			{
				throw new java.lang.IllegalStateException("Not connected to server.", e);
			}
		}

		public void addConnectionListener(ConnectionListener listener)
		{
			lock (connectionListeners)
				if (!connectionListeners.Contains(listener))
					connectionListeners.Add(listener);
		}

		public void removeConnectionListener(ConnectionListener listener)
		{
			lock (connectionListeners)
				connectionListeners.Remove(listener);
		}

		public void addPacketListener(PacketListener listener, PacketFilter filter)
		{
			lock (packetListeners)
				packetListeners.Add(new KeyValuePair<PacketListener, PacketFilter>(listener, filter));
		}

		public void removePacketListener(PacketListener listener)
		{
			lock (packetListeners)
				packetListeners.RemoveAll(l => l.Key == listener);
		}

		internal PacketCollector CreateCollector(Func<Packet, bool> filter)
		{
			var collector = new PacketCollector(this, filter);
			lock (collectors)
				collectors.Add(collector);
			return collector;
		}

		internal void RemoveCollector(PacketCollector collector)
		{
			lock (collectors)
				collectors.Remove(collector);
		}

		/// <summary>Sends the iq and waits for its result; an error reply or none throws XMPPException.</summary>
		internal IQ Request(IQ request, long timeout = ReplyTimeout)
		{
			string id = request.getPacketID();
			PacketCollector collector = CreateCollector(p => p is IQ && p.getPacketID() == id);
			try
			{
				sendPacket(request);
				var reply = (IQ)collector.NextResult(timeout);
				if (reply == null)
					throw new XMPPException("No response from the server.");
				if (reply.getType() == IQ.Type.ERROR)
					throw new XMPPException(reply.getError() ?? new XMPPError("undefined-condition", null));
				return reply;
			}
			finally
			{
				collector.Cancel();
			}
		}

		/// <summary>An iq of the given type with the given child, to the given address.</summary>
		internal static UnparsedIQ NewIQ(IQ.Type type, string to, XElement child)
		{
			var iq = new UnparsedIQ(child);
			iq.setType(type);
			iq.setTo(to);
			return iq;
		}

		/// <summary>Answers an iq request with an error of the given condition.</summary>
		internal void ReplyError(IQ request, string condition)
		{
			var reply = NewIQ(IQ.Type.ERROR, request.getFrom(), null);
			reply.setPacketID(request.getPacketID());
			reply.setError(new XMPPError(condition, null));
			TrySend(reply);
		}

		internal void TrySend(Packet packet)
		{
			try
			{
				sendPacket(packet);
			}
			catch (java.lang.IllegalStateException)
			{
			}
		}

		/// <summary>Service discovery (XEP-0030): this client and its features.</summary>
		private bool AnswerDiscoInfo(UnparsedIQ iq)
		{
			XNamespace disco = "http://jabber.org/protocol/disco#info";
			if (iq.getType() != IQ.Type.GET || iq.Child?.Name != disco + "query" || iq.Child.Attribute("node") != null)
				return false;
			var query = new XElement(disco + "query", new XElement(disco + "identity", new XAttribute("category", "client"), new XAttribute("type", "pc")));
			lock (Features)
				foreach (string feature in Features)
					query.Add(new XElement(disco + "feature", new XAttribute("var", feature)));
			var reply = NewIQ(IQ.Type.RESULT, iq.getFrom(), query);
			reply.setPacketID(iq.getPacketID());
			TrySend(reply);
			return true;
		}

		private ConnectionListener[] ConnectionListeners()
		{
			lock (connectionListeners)
				return connectionListeners.ToArray();
		}

		private void OnStanza(XElement element)
		{
			Packet packet;
			try
			{
				packet = PacketParser.Parse(element);
			}
			catch (Exception)
			{
				return;
			}
			if (packet == null)
				return;
			PacketCollector[] current;
			lock (collectors)
				current = collectors.ToArray();
			bool collected = false;
			foreach (var collector in current)
			{
				if (collector.Filter(packet))
				{
					collector.Offer(packet);
					collected = true;
				}
			}
			if (packet is UnparsedIQ iq && (iq.getType() == IQ.Type.GET || iq.getType() == IQ.Type.SET) && !collected)
			{
				Func<UnparsedIQ, bool>[] handlers;
				lock (IqRequestHandlers)
					handlers = IqRequestHandlers.ToArray();
				if (!handlers.Any(h => h(iq)))
					ReplyError(iq, "service-unavailable");
			}
			listenerChain = listenerChain.ContinueWith(_ => DeliverToListeners(packet));
		}

		private void DeliverToListeners(Packet packet)
		{
			KeyValuePair<PacketListener, PacketFilter>[] listeners;
			lock (packetListeners)
				listeners = packetListeners.ToArray();
			foreach (var entry in listeners)
			{
				try
				{
					if (entry.Value == null || entry.Value.accept(packet))
						entry.Key.processPacket(packet);
				}
				catch (Exception)
				{
				}
			}
		}

		private void OnClosed(Exception cause)
		{
			authenticated = false;
			if (cause == null || !wantConnected)
				return;
			java.lang.Exception error = cause is XmppStreamException streamError
				? new XMPPException(new StreamError(streamError.Condition))
				: cause as java.lang.Exception ?? new java.io.IOException(cause.Message, cause);
			foreach (var listener in ConnectionListeners())
				listener.connectionClosedOnError(error);
			if (!(cause is XmppStreamException se && se.Condition == "conflict"))
				new Thread(Reconnect) { IsBackground = true, Name = "Smack reconnection" }.Start();
		}

		/// <summary>Tries to connect and log in again every ten seconds, telling the listeners, until it works.</summary>
		private void Reconnect()
		{
			while (wantConnected && !isAuthenticated())
			{
				for (int seconds = 10; seconds > 0 && wantConnected; seconds--)
				{
					foreach (var listener in ConnectionListeners())
						listener.reconnectingIn(seconds);
					Thread.Sleep(1000);
				}
				if (!wantConnected)
					return;
				try
				{
					connect();
					login(loginName, password, resource);
					foreach (var listener in ConnectionListeners())
						listener.reconnectionSuccessful();
				}
				catch (Exception e)
				{
					var error = e as java.lang.Exception ?? new java.io.IOException(e.Message, e);
					foreach (var listener in ConnectionListeners())
						listener.reconnectionFailed(error);
				}
			}
		}
	}

	public class XMPPConnection : Connection
	{
		public XMPPConnection(ConnectionConfiguration config) : base(config)
		{
		}
	}
}

namespace org.jivesoftware.smack.filter
{
	public interface PacketFilter
	{
		bool accept(Packet packet);
	}
}
