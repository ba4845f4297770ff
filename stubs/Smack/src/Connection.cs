// Stand-in for Smack 4 (org.jivesoftware.smack, .tcp, .roster, .sasl, .util): XMPPConnection over TCP with its
// configuration, exceptions and stanza collector.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using org.jivesoftware.smack.filter;
using org.jivesoftware.smack.iqrequest;
using org.jivesoftware.smack.packet;
using org.jivesoftware.smack.provider;
using org.jxmpp.jid;
using org.jxmpp.jid.impl;
using SmackTransport;

namespace org.jivesoftware.smack
{
	public interface XMPPConnection
	{
		EntityFullJid getUser();
		bool isConnected();
		bool isAuthenticated();
		bool trySendStanza(Stanza stanza);
		StanzaCollector createStanzaCollector(StanzaFilter filter);
		IQRequestHandler registerIQRequestHandler(IQRequestHandler handler);
		IQRequestHandler unregisterIQRequestHandler(IQRequestHandler handler);
	}

	public abstract class ConnectionConfiguration : java.lang.Object
	{
		public enum SecurityMode { required, ifpossible, disabled }

		internal string host;
		internal string xmppDomain;
		internal int port = 5222;
		internal bool sendPresence = true;
		internal SecurityMode securityMode = SecurityMode.ifpossible;
		internal string username;
		internal string password;
		internal util.SslContextFactory sslContextFactory;
		internal javax.net.ssl.X509TrustManager customX509TrustManager;
		internal javax.net.ssl.HostnameVerifier hostnameVerifier;
		internal int connectTimeout = 30000;
		internal long replyTimeout = 5000;
	}

	public abstract class SmackException : java.lang.Exception
	{
		protected SmackException(string message) : base(message)
		{
		}

		protected SmackException(string message, Exception cause) : base(message, cause)
		{
		}

		public class NotConnectedException : SmackException
		{
			public NotConnectedException() : base("Client is not, or no longer, connected.")
			{
			}
		}

		/// <summary>The TCP connection or the stream negotiation with the server failed.</summary>
		public class ConnectionException : SmackException
		{
			public ConnectionException(Exception cause) : base("The connection failed: " + cause.Message, cause)
			{
			}
		}
	}

	public abstract class XMPPException : java.lang.Exception
	{
		protected XMPPException(string message) : base(message)
		{
		}
	}

	/// <summary>Collects the incoming stanzas that pass its filter until closed.</summary>
	public class StanzaCollector : java.lang.Object
	{
		/// <summary>
		/// Unbounded here, unlike Smack's collector, which holds a fixed number of stanzas (5000 by
		/// default) and drops the oldest when it is full.
		/// </summary>
		private readonly BlockingCollection<Stanza> queue = new BlockingCollection<Stanza>();
		private readonly tcp.XMPPTCPConnection connection;
		private readonly StanzaFilter filter;

		internal StanzaCollector(tcp.XMPPTCPConnection connection, StanzaFilter filter)
		{
			this.connection = connection;
			this.filter = filter;
		}

		internal void Offer(Stanza stanza)
		{
			if (filter == null || filter.accept(stanza))
				queue.Add(stanza);
		}

		/// <summary>The next collected stanza, waiting up to timeout milliseconds; null when none came.</summary>
		public Stanza nextResult(long timeout)
		{
			return queue.TryTake(out Stanza stanza, TimeSpan.FromMilliseconds(Math.Max(0, timeout))) ? stanza : null;
		}

		public void close() => connection.RemoveCollector(this);
	}
}

namespace org.jivesoftware.smack.util
{
	public interface SslContextFactory
	{
		javax.net.ssl.SSLContext createSslContext();
	}
}

namespace org.jivesoftware.smack.sasl
{
	public class SASLErrorException : XMPPException
	{
		public SASLErrorException(string mechanism, string condition) : base("SASLError using " + mechanism + ": " + condition)
		{
		}
	}
}

namespace org.jivesoftware.smack.roster
{
	/// <summary>Only the process-wide answer to subscription requests, which every connection applies.</summary>
	public static class Roster
	{
		public enum SubscriptionMode { accept_all, reject_all, manual }

		/// <summary>
		/// Read anew at each subscription request, so a change reaches open connections at once; in
		/// Smack each Roster takes the default only when it is created.
		/// </summary>
		private static volatile SubscriptionMode defaultSubscriptionMode = SubscriptionMode.reject_all;

		public static void setDefaultSubscriptionMode(SubscriptionMode mode) => defaultSubscriptionMode = mode;

		public static SubscriptionMode getDefaultSubscriptionMode() => defaultSubscriptionMode;
	}
}

namespace org.jivesoftware.smack.tcp
{
	public sealed class XMPPTCPConnectionConfiguration : ConnectionConfiguration
	{
		private XMPPTCPConnectionConfiguration()
		{
		}

		public static Builder builder() => new Builder();

		public sealed class Builder
		{
			private readonly XMPPTCPConnectionConfiguration config = new XMPPTCPConnectionConfiguration();

			internal Builder()
			{
			}

			public Builder setHost(string host) { config.host = host; return this; }
			public Builder setXmppDomain(string domain) { config.xmppDomain = domain; return this; }
			public Builder setPort(int port) { config.port = port; return this; }
			public Builder setSendPresence(bool sendPresence) { config.sendPresence = sendPresence; return this; }
			public Builder setSecurityMode(SecurityMode securityMode) { config.securityMode = securityMode; return this; }
			public Builder setUsernameAndPassword(string username, string password) { config.username = username; config.password = password; return this; }
			public Builder setSslContextFactory(util.SslContextFactory factory) { config.sslContextFactory = factory; return this; }
			public Builder setCustomX509TrustManager(javax.net.ssl.X509TrustManager trustManager) { config.customX509TrustManager = trustManager; return this; }
			public Builder setHostnameVerifier(javax.net.ssl.HostnameVerifier verifier) { config.hostnameVerifier = verifier; return this; }
			/// <summary>
			/// Returns the builder's own object, so later setter calls still change a configuration
			/// already built; Smack builds a new configuration on each call.
			/// </summary>
			public XMPPTCPConnectionConfiguration build() => config;
		}
	}

	/// <summary>An XMPP client connection over TCP (STARTTLS, SASL login, resource binding).</summary>
	public class XMPPTCPConnection : java.lang.Object, XMPPConnection
	{
		private readonly XMPPTCPConnectionConfiguration config;
		private readonly List<StanzaCollector> collectors = new List<StanzaCollector>();
		private readonly ConcurrentDictionary<(string, string, IQ.Type), IQRequestHandler> iqRequestHandlers = new ConcurrentDictionary<(string, string, IQ.Type), IQRequestHandler>();
		private Task syncHandlers = Task.CompletedTask;
		private XmppStream stream;
		private volatile EntityFullJid user;
		private volatile bool authenticated;

		public XMPPTCPConnection(XMPPTCPConnectionConfiguration config)
		{
			this.config = config;
		}

		public EntityFullJid getUser() => user;
		public bool isConnected() => stream != null && stream.IsConnected;
		public bool isAuthenticated() => authenticated && isConnected();

		public XMPPTCPConnection connect()
		{
			// A connected instance is returned as it is; Smack throws AlreadyConnectedException
			// here.
			if (isConnected())
				return this;
			authenticated = false;
			var security = config.securityMode switch
			{
				ConnectionConfiguration.SecurityMode.required => StreamSecurity.Required,
				ConnectionConfiguration.SecurityMode.disabled => StreamSecurity.Disabled,
				_ => StreamSecurity.IfPossible,
			};
			var newStream = new XmppStream(config.host ?? config.xmppDomain, config.port, config.xmppDomain, security, ValidateServerCertificate);
			try
			{
				newStream.Connect(config.connectTimeout);
			}
			catch (Exception e)
			{
				throw new SmackException.ConnectionException(e);
			}
			stream = newStream;
			return this;
		}

		public void login(java.lang.CharSequence username, string password) => login(username, password, null);

		public void login(java.lang.CharSequence username, string password, org.jxmpp.jid.parts.Resourcepart resource)
		{
			XmppStream s = stream;
			if (s == null || !s.IsConnected)
				throw new SmackException.NotConnectedException();
			// Smack throws its AlreadyLoggedInException here, not an IllegalStateException.
			if (authenticated)
				throw new java.lang.IllegalStateException("Already logged in to server.");
			try
			{
				s.LoginSasl(java.lang.Object.instancehelper_toString(username.ToObject()), password, resource?.toString());
			}
			catch (XmppStreamException e)
			{
				s.Shutdown(false);
				throw new sasl.SASLErrorException("SASL", e.Condition);
			}
			catch (Exception e)
			{
				s.Shutdown(false);
				throw new java.io.IOException(e.Message, e);
			}
			user = JidCreate.from(s.Jid) as EntityFullJid;
			s.StanzaReceived = OnStanza;
			s.Closed = _ => authenticated = false;
			authenticated = true;
			s.StartReading();
			if (config.sendPresence)
				s.Send("<presence/>");
		}

		/// <summary>Closes the connection at once, without the closing stream tag.</summary>
		public void instantShutdown()
		{
			authenticated = false;
			stream?.Shutdown(false);
		}

		public bool trySendStanza(Stanza stanza)
		{
			XmppStream s = stream;
			if (s == null || !s.IsConnected)
				throw new SmackException.NotConnectedException();
			try
			{
				s.Send(java.lang.Object.instancehelper_toString(stanza.toXML().ToObject()));
			}
			catch (IOException)
			{
				throw new SmackException.NotConnectedException();
			}
			// Never false here; Smack gives false when its outgoing queue is full.
			return true;
		}

		public StanzaCollector createStanzaCollector(StanzaFilter filter)
		{
			var collector = new StanzaCollector(this, filter);
			lock (collectors)
				collectors.Add(collector);
			return collector;
		}

		internal void RemoveCollector(StanzaCollector collector)
		{
			lock (collectors)
				collectors.Remove(collector);
		}

		public IQRequestHandler registerIQRequestHandler(IQRequestHandler handler)
		{
			var key = (handler.getElement(), handler.getNamespace(), handler.getType());
			iqRequestHandlers.TryGetValue(key, out IQRequestHandler previous);
			iqRequestHandlers[key] = handler;
			return previous;
		}

		public IQRequestHandler unregisterIQRequestHandler(IQRequestHandler handler)
		{
			var key = (handler.getElement(), handler.getNamespace(), handler.getType());
			return iqRequestHandlers.TryRemove(key, out IQRequestHandler removed) ? removed : null;
		}

		private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			return TlsTrust.Validate(config, certificate, chain, errors);
		}

		/// <summary>Reader thread: parses the stanza, feeds the collectors, then answers iq requests.</summary>
		private void OnStanza(XElement element)
		{
			Stanza stanza;
			try
			{
				stanza = StanzaParser.Parse(element);
			}
			catch (Exception)
			{
				return;
			}
			if (stanza == null)
			{
				if (element.Name.LocalName == "presence" && (string)element.Attribute("type") == "subscribe")
					AnswerSubscription((string)element.Attribute("from"));
				return;
			}
			StanzaCollector[] current;
			lock (collectors)
				current = collectors.ToArray();
			foreach (var collector in current)
				collector.Offer(stanza);
			if (stanza is IQ iq && (iq.getType() == IQ.Type.get || iq.getType() == IQ.Type.set))
				HandleIqRequest(iq, element);
		}

		private void AnswerSubscription(string from)
		{
			string answer = roster.Roster.getDefaultSubscriptionMode() switch
			{
				roster.Roster.SubscriptionMode.accept_all => "subscribed",
				roster.Roster.SubscriptionMode.reject_all => "unsubscribed",
				_ => null,
			};
			if (answer != null && from != null)
				Send($"<presence to='{System.Security.SecurityElement.Escape(from)}' type='{answer}'/>");
		}

		private void HandleIqRequest(IQ request, XElement element)
		{
			XElement child = element.Elements().FirstOrDefault(e => e.Name.LocalName != "error");
			if (child == null || !iqRequestHandlers.TryGetValue((child.Name.LocalName, child.Name.NamespaceName, request.getType()), out IQRequestHandler handler))
			{
				var error = new EmptyResultIQ();
				error.setType(IQ.Type.error);
				error.setStanzaId(request.getStanzaId());
				error.setTo(request.getFrom());
				error.setError(new StanzaError("cancel", "service-unavailable", null));
				Send(error);
				return;
			}
			void Run()
			{
				IQ response = handler.handleIQRequest(request);
				if (response == null)
					return;
				response.setStanzaId(request.getStanzaId());
				response.setTo(request.getFrom());
				if (response.getType() != IQ.Type.error)
					response.setType(IQ.Type.result);
				Send(response);
			}
			if (handler.getMode() == IQRequestHandler.Mode.async)
				Task.Run(Run);
			else
				lock (iqRequestHandlers)
					syncHandlers = syncHandlers.ContinueWith(_ => Run());
		}

		private void Send(Stanza stanza)
		{
			try
			{
				trySendStanza(stanza);
			}
			catch (SmackException)
			{
			}
		}

		private void Send(string xml)
		{
			try
			{
				stream?.Send(xml);
			}
			catch (IOException)
			{
			}
		}
	}
}
