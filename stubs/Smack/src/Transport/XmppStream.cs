// Stand-in for Smack: the XMPP client stream over TCP (STARTTLS, SASL or iq:auth login, resource binding, stanza
// reading), shared by the Smack 4 and Smack 3 stand-ins.
using System;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace SmackTransport
{
	internal enum StreamSecurity { Required, IfPossible, Disabled }

	/// <summary>A failure that the server reported: a SASL failure, a stream error or an error reply during login.</summary>
	internal sealed class XmppStreamException : IOException
	{
		public XmppStreamException(string condition, string message) : base(message ?? condition) { Condition = condition; }
		public string Condition { get; }
	}

	internal sealed class XmppStream
	{
		public static readonly XNamespace Client = "jabber:client";
		public static readonly XNamespace Streams = "http://etherx.jabber.org/streams";
		private static readonly XNamespace Tls = "urn:ietf:params:xml:ns:xmpp-tls";
		private static readonly XNamespace Sasl = "urn:ietf:params:xml:ns:xmpp-sasl";
		private static readonly XNamespace Bind = "urn:ietf:params:xml:ns:xmpp-bind";
		private static readonly XNamespace Session = "urn:ietf:params:xml:ns:xmpp-session";
		private static readonly XNamespace StreamErrors = "urn:ietf:params:xml:ns:xmpp-streams";
		private static readonly UTF8Encoding Utf8 = new UTF8Encoding(false);

		private readonly string host;
		private readonly int port;
		private readonly StreamSecurity security;
		private readonly RemoteCertificateValidationCallback validate;
		private readonly object writeLock = new object();
		private TcpClient tcp;
		private Stream stream;
		private StanzaFramer framer;
		private XElement features;
		private volatile bool open;

		public XmppStream(string host, int port, string domain, StreamSecurity security, RemoteCertificateValidationCallback validate)
		{
			this.host = host;
			this.port = port;
			Domain = string.IsNullOrEmpty(domain) ? host : domain;
			this.security = security;
			this.validate = validate;
		}

		public string Domain { get; private set; }
		public string Jid { get; private set; }
		public bool IsConnected => open;

		/// <summary>How long the login steps wait for each answer of the server, in milliseconds.</summary>
		public int ReplyTimeout { get; set; } = 30000;

		/// <summary>Called on the reader thread for every stanza after login.</summary>
		public Action<XElement> StanzaReceived;

		/// <summary>Called once when the stream ends after login: null when closed by us, else the cause.</summary>
		public Action<Exception> Closed;

		public void Connect(int timeoutMillis)
		{
			tcp = new TcpClient();
			try
			{
				if (!tcp.ConnectAsync(host, port).Wait(timeoutMillis))
					throw new TimeoutException($"Connecting to {host}:{port} timed out");
			}
			catch (Exception e)
			{
				tcp.Dispose();
				if (e is AggregateException a && a.InnerException != null)
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(a.InnerException);
				throw;
			}
			tcp.ReceiveTimeout = ReplyTimeout;
			stream = tcp.GetStream();
			open = true;
			try
			{
				OpenStream();
				if (features.Element(Tls + "starttls") != null && security != StreamSecurity.Disabled)
				{
					Send("<starttls xmlns='urn:ietf:params:xml:ns:xmpp-tls'/>");
					if (ReadElement().Name != Tls + "proceed")
						throw new XmppStreamException("failure", "The server refused STARTTLS");
					var ssl = new SslStream(stream, false, validate);
					ssl.AuthenticateAsClient(host);
					stream = ssl;
					framer = null;
					OpenStream();
				}
				else if (security == StreamSecurity.Required)
					throw new XmppStreamException("policy-violation", "TLS is required but the server does not offer STARTTLS");
			}
			catch
			{
				Shutdown(false);
				throw;
			}
		}

		/// <summary>SASL login (SCRAM-SHA-1, else PLAIN), then resource binding and the session.</summary>
		public void LoginSasl(string user, string password, string resource)
		{
			string[] mechanisms = features.Element(Sasl + "mechanisms")?.Elements(Sasl + "mechanism").Select(m => m.Value).ToArray() ?? new string[0];
			// Only SCRAM-SHA-1 and then PLAIN are tried in this stub; Smack chooses among all of
			// its registered mechanisms by priority.
			if (mechanisms.Contains("SCRAM-SHA-1"))
				ScramSha1(user, password);
			else if (mechanisms.Contains("PLAIN"))
			{
				Send("<auth xmlns='urn:ietf:params:xml:ns:xmpp-sasl' mechanism='PLAIN'>" + Convert.ToBase64String(Utf8.GetBytes("\0" + user + "\0" + password)) + "</auth>");
				ExpectSaslSuccess(ReadElement());
			}
			else
				throw new XmppStreamException("invalid-mechanism", "The server offers no supported SASL mechanism");
			OpenStream();
			var bind = new XElement(Bind + "bind");
			if (!string.IsNullOrEmpty(resource))
				bind.Add(new XElement(Bind + "resource", resource));
			Jid = Request("set", bind).Element(Bind + "bind")?.Element(Bind + "jid")?.Value;
			var session = features.Element(Session + "session");
			if (session != null && session.Element(Session + "optional") == null)
				Request("set", new XElement(Session + "session"));
		}

		/// <summary>Non-SASL login (XEP-0078, jabber:iq:auth) with a plain password.</summary>
		public void LoginIqAuth(string user, string password, string resource)
		{
			XNamespace auth = "jabber:iq:auth";
			Request("set", new XElement(auth + "query", new XElement(auth + "username", user), new XElement(auth + "password", password), new XElement(auth + "resource", resource)));
			Jid = user + "@" + Domain + "/" + resource;
		}

		/// <summary>Starts the reader thread that hands each stanza to StanzaReceived.</summary>
		public void StartReading()
		{
			tcp.ReceiveTimeout = 0;
			var thread = new Thread(ReadLoop) { IsBackground = true, Name = "XMPP reader " + Jid };
			thread.Start();
		}

		public void Send(string xml)
		{
			byte[] bytes = Utf8.GetBytes(xml);
			lock (writeLock)
			{
				if (!open)
					throw new IOException("The XMPP stream is closed");
				stream.Write(bytes, 0, bytes.Length);
				stream.Flush();
			}
		}

		/// <summary>Closes the stream; with closeStream the closing tag is sent first.</summary>
		public void Shutdown(bool closeStream)
		{
			lock (writeLock)
			{
				if (!open)
					return;
				if (closeStream)
				{
					try
					{
						byte[] end = Utf8.GetBytes("</stream:stream>");
						stream.Write(end, 0, end.Length);
						stream.Flush();
					}
					catch (Exception)
					{
					}
				}
				open = false;
				try { stream?.Dispose(); } catch (Exception) { }
				tcp?.Dispose();
			}
		}

		private void ReadLoop()
		{
			Exception cause = null;
			try
			{
				while (true)
				{
					XElement stanza = ReadElement();
					if (stanza == null)
						break;
					if (stanza.Name == Streams + "error")
					{
						var condition = stanza.Elements().FirstOrDefault(e => e.Name.Namespace == StreamErrors && e.Name.LocalName != "text");
						// A stream error ends the stream with an XmppStreamException in this stub,
						// where Smack reports an XMPPException.StreamErrorException.
						cause = new XmppStreamException(condition?.Name.LocalName ?? "undefined-condition", stanza.Element(StreamErrors + "text")?.Value);
						break;
					}
					StanzaReceived?.Invoke(stanza);
				}
			}
			catch (Exception e)
			{
				cause = e;
			}
			bool wasOpen = open;
			Shutdown(false);
			if (wasOpen || cause is XmppStreamException)
				Closed?.Invoke(wasOpen && cause == null ? new IOException("The server closed the XMPP stream") : cause);
			else
				Closed?.Invoke(null);
		}

		private void OpenStream()
		{
			Send($"<?xml version='1.0' encoding='UTF-8'?><stream:stream to='{SecurityEscape(Domain)}' xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams' version='1.0'>");
			framer ??= new StanzaFramer(stream);
			string header = framer.ReadHeader() ?? throw new IOException("The server closed the XMPP stream");
			var from = System.Text.RegularExpressions.Regex.Match(header, "\\sfrom=['\"]([^'\"]*)['\"]");
			if (from.Success && from.Groups[1].Value.Length > 0)
				Domain = from.Groups[1].Value;
			features = ReadElement();
			if (features?.Name != Streams + "features")
				throw new XmppStreamException(features?.Elements().FirstOrDefault()?.Name.LocalName ?? "bad-format", "The server sent no stream features");
		}

		/// <summary>The next top-level element of the stream, or null at its end.</summary>
		private XElement ReadElement() => framer.ReadElement();

		private int nextId;

		/// <summary>Sends an iq during login and returns the result; an error reply throws.</summary>
		private XElement Request(string type, XElement child)
		{
			string id = "login" + Interlocked.Increment(ref nextId);
			var iq = new XElement(Client + "iq", new XAttribute("type", type), new XAttribute("id", id), child);
			Send(iq.ToString(SaveOptions.DisableFormatting));
			while (true)
			{
				XElement reply = ReadElement() ?? throw new IOException("The server closed the XMPP stream");
				if (reply.Name.LocalName != "iq" || (string)reply.Attribute("id") != id)
					continue;
				if ((string)reply.Attribute("type") == "error")
				{
					var error = reply.Element(Client + "error");
					string condition = error?.Elements().FirstOrDefault(e => e.Name.LocalName != "text")?.Name.LocalName ?? "undefined-condition";
					// An error reply during login throws XmppStreamException in this stub, whereas
					// Smack throws XMPPException.XMPPErrorException.
					throw new XmppStreamException(condition, $"{child.Name.LocalName} failed: {condition} ({(string)error?.Attribute("code")})");
				}
				return reply;
			}
		}

		private void ScramSha1(string user, string password)
		{
			string clientNonce = Convert.ToBase64String(RandomNumberGenerator.GetBytes(24));
			string clientFirstBare = "n=" + user.Replace("=", "=3D").Replace(",", "=2C") + ",r=" + clientNonce;
			Send("<auth xmlns='urn:ietf:params:xml:ns:xmpp-sasl' mechanism='SCRAM-SHA-1'>" + Convert.ToBase64String(Utf8.GetBytes("n,," + clientFirstBare)) + "</auth>");
			XElement challenge = ReadElement();
			if (challenge?.Name != Sasl + "challenge")
				ExpectSaslSuccess(challenge);
			string serverFirst = Utf8.GetString(Convert.FromBase64String(challenge.Value));
			var fields = serverFirst.Split(',').Where(f => f.Length > 1 && f[1] == '=').ToDictionary(f => f[0], f => f.Substring(2));
			string nonce = fields['r'];
			if (!nonce.StartsWith(clientNonce, StringComparison.Ordinal))
				throw new XmppStreamException("not-authorized", "SCRAM: the server nonce does not extend ours");
			byte[] salted = Rfc2898DeriveBytes.Pbkdf2(Utf8.GetBytes(password), Convert.FromBase64String(fields['s']), int.Parse(fields['i']), HashAlgorithmName.SHA1, 20);
			byte[] clientKey = HMACSHA1.HashData(salted, Utf8.GetBytes("Client Key"));
			string withoutProof = "c=biws,r=" + nonce;
			byte[] authMessage = Utf8.GetBytes(clientFirstBare + "," + serverFirst + "," + withoutProof);
			byte[] signature = HMACSHA1.HashData(SHA1.HashData(clientKey), authMessage);
			byte[] proof = clientKey.Select((b, i) => (byte)(b ^ signature[i])).ToArray();
			Send("<response xmlns='urn:ietf:params:xml:ns:xmpp-sasl'>" + Convert.ToBase64String(Utf8.GetBytes(withoutProof + ",p=" + Convert.ToBase64String(proof))) + "</response>");
			XElement outcome = ReadElement();
			ExpectSaslSuccess(outcome);
			string serverFinal = string.IsNullOrEmpty(outcome.Value) ? "" : Utf8.GetString(Convert.FromBase64String(outcome.Value));
			string expected = "v=" + Convert.ToBase64String(HMACSHA1.HashData(HMACSHA1.HashData(salted, Utf8.GetBytes("Server Key")), authMessage));
			if (serverFinal.Length > 0 && serverFinal != expected)
				throw new XmppStreamException("not-authorized", "SCRAM: the server signature does not match");
		}

		private static void ExpectSaslSuccess(XElement outcome)
		{
			if (outcome?.Name == Sasl + "success")
				return;
			string condition = outcome?.Elements().FirstOrDefault(e => e.Name.LocalName != "text")?.Name.LocalName ?? "not-authorized";
			// A failed SASL exchange throws XmppStreamException in this stub instead of Smack's
			// SASLErrorException.
			throw new XmppStreamException(condition, "SASL authentication failed: " + condition);
		}

		private static string SecurityEscape(string s) => System.Security.SecurityElement.Escape(s);
	}
}
