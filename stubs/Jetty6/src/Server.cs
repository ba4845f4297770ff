// Stand-in for Jetty 6 (org.mortbay.jetty, .bio, .servlet, .security, .component): Server, connectors, Context and
// ServletHolder; HTTP/1.1 over a TcpListener, TLS through SslStream.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using javax.servlet.http;

namespace org.mortbay.component
{
	public interface LifeCycle
	{
		void start();
		void stop();
		bool isRunning();
	}
}

namespace org.mortbay.jetty
{
	public interface Connector
	{
		void setPort(int port);
		int getPort();
	}

	public class Server : java.lang.Object, component.LifeCycle
	{
		private readonly List<Connector> connectors = new List<Connector>();
		private readonly List<servlet.Context> contexts = new List<servlet.Context>();
		private volatile bool running;

		public Server()
		{
		}

		public Server(int port)
		{
			addConnector(new bio.SocketConnector { Port = port });
		}

		/// <summary>Called before a server is created; nothing to do here.</summary>
		public static void __clinit()
		{
		}

		public void addConnector(Connector connector) => connectors.Add(connector);

		internal void AddContext(servlet.Context context) => contexts.Add(context);

		public void start()
		{
			try
			{
				// Only SocketConnector instances are opened. Any other Connector given to
				// addConnector is kept but never listens, unlike Jetty, which starts every
				// connector it holds.
				foreach (bio.SocketConnector connector in connectors.OfType<bio.SocketConnector>())
					connector.Open(this);
			}
			catch
			{
				stop();
				throw;
			}
			running = true;
		}

		public void stop()
		{
			running = false;
			foreach (bio.SocketConnector connector in connectors.OfType<bio.SocketConnector>())
				connector.Close();
		}

		public bool isRunning() => running;

		/// <summary>Hands the request to the servlet of the longest matching context.</summary>
		internal void Handle(Request request, Response response)
		{
			string path = request.Path;
			servlet.Context context = contexts
				.Where(c => c.ContextPath == "/" || path == c.ContextPath || path.StartsWith(c.ContextPath + "/", StringComparison.Ordinal))
				.OrderByDescending(c => c.ContextPath.Length).FirstOrDefault();
			object target = context?.FindServlet(context.ContextPath == "/" ? path : path.Substring(context.ContextPath.Length));
			if (target is HttpServlet httpServlet)
				httpServlet.service(request, response);
			else
				response.sendError(HttpServletResponse.SC_NOT_FOUND, "No servlet for " + path);
		}
	}

}

namespace org.mortbay.jetty.bio
{
	/// <summary>A plain HTTP connector; SslSocketConnector adds TLS.</summary>
	public class SocketConnector : java.lang.Object, Connector
	{
		internal int Port;
		private TcpListener listener;

		public void setPort(int port) => Port = port;
		public int getPort() => Port;

		internal void Open(Server server)
		{
			Prepare();
			listener = new TcpListener(IPAddress.IPv6Any, Port);
			listener.Server.DualMode = true;
			listener.Start();
			var acceptor = new Thread(() => Accept(listener, server)) { IsBackground = true, Name = "HTTP acceptor " + Port };
			acceptor.Start();
		}

		internal void Close()
		{
			listener?.Stop();
			listener = null;
		}

		/// <summary>Readies what the connector needs before it listens (the TLS certificate).</summary>
		protected virtual void Prepare()
		{
		}

		protected virtual Stream Secure(Stream stream) => stream;

		private void Accept(TcpListener tcpListener, Server server)
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = tcpListener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				Task.Run(() => Serve(client, server));
			}
		}

		/// <summary>Reads requests from the connection until the client or a "Connection: close" ends it.</summary>
		private void Serve(TcpClient client, Server server)
		{
			using (client)
			{
				try
				{
					Stream stream = Secure(client.GetStream());
					string remote = (client.Client.RemoteEndPoint as IPEndPoint)?.Address.ToString();
					while (true)
					{
						Request request = Request.Read(stream, remote);
						if (request == null)
							return;
						var response = new Response();
						try
						{
							server.Handle(request, response);
						}
						catch (Exception e)
						{
							response.sendError(HttpServletResponse.SC_INTERNAL_SERVER_ERROR, e.Message);
						}
						// An HTTP/1.0 connection closes after one response even when it asks for
						// keep-alive, which Jetty would honour.
						bool close = string.Equals(request.getHeader("Connection"), "close", StringComparison.OrdinalIgnoreCase) || request.Version == "HTTP/1.0";
						response.WriteTo(stream, close);
						if (close)
							return;
					}
				}
				catch (Exception)
				{
				}
			}
		}
	}

}

namespace org.mortbay.jetty
{
	internal sealed class Request : java.lang.Object, HttpServletRequest
	{
		private readonly Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		private string method, uri, query, remote;
		private byte[] body;
		internal string Version;
		internal string Path;

		/// <summary>The next request on the stream, or null when the client closed it.</summary>
		internal static Request Read(Stream stream, string remote)
		{
			string line = ReadLine(stream);
			while (line == "")
				line = ReadLine(stream);
			if (line == null)
				return null;
			string[] parts = line.Split(' ');
			if (parts.Length != 3)
				throw new IOException("Bad request line");
			var request = new Request { method = parts[0], Version = parts[2], remote = remote };
			int q = parts[1].IndexOf('?');
			request.uri = q < 0 ? parts[1] : parts[1].Substring(0, q);
			request.query = q < 0 ? null : parts[1].Substring(q + 1);
			request.Path = Uri.UnescapeDataString(request.uri);
			while (!string.IsNullOrEmpty(line = ReadLine(stream)))
			{
				int colon = line.IndexOf(':');
				// A repeated header overwrites the earlier value, so getHeader gives the last one,
				// while the servlet API returns the first.
				if (colon > 0)
					request.headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
			}
			var content = new MemoryStream();
			if (string.Equals(request.getHeader("Transfer-Encoding"), "chunked", StringComparison.OrdinalIgnoreCase))
			{
				int size;
				while ((size = Convert.ToInt32(ReadLine(stream).Split(';')[0].Trim(), 16)) > 0)
				{
					Copy(stream, content, size);
					ReadLine(stream);
				}
				while (!string.IsNullOrEmpty(ReadLine(stream)))
				{
				}
			}
			else if (request.getContentLength() > 0)
				Copy(stream, content, request.getContentLength());
			request.body = content.ToArray();
			return request;
		}

		private static void Copy(Stream from, Stream to, int count)
		{
			var buffer = new byte[Math.Min(count, 8192)];
			while (count > 0)
			{
				int n = from.Read(buffer, 0, Math.Min(count, buffer.Length));
				if (n <= 0)
					throw new EndOfStreamException();
				to.Write(buffer, 0, n);
				count -= n;
			}
		}

		private static string ReadLine(Stream stream)
		{
			var sb = new StringBuilder();
			int b;
			while ((b = stream.ReadByte()) >= 0 && b != '\n')
				if (b != '\r')
					sb.Append((char)b);
			return b < 0 && sb.Length == 0 ? null : sb.ToString();
		}

		public string getMethod() => method;
		public string getRequestURI() => uri;
		public string getQueryString() => query;
		public string getHeader(string name) => headers.TryGetValue(name, out string value) ? value : null;
		public string getContentType() => getHeader("Content-Type");
		public int getContentLength() => int.TryParse(getHeader("Content-Length"), out int length) ? length : -1;
		public string getRemoteAddr() => remote;
		public java.io.InputStream getInputStream() => new ikvm.io.InputStreamWrapper(new MemoryStream(body, false));

		/// <summary>
		/// Reads only the query string and never parses a form-encoded POST body, unlike the
		/// servlet API, which also returns body parameters.
		/// </summary>
		public string getParameter(string name)
		{
			foreach (string pair in (query ?? "").Split('&'))
			{
				int eq = pair.IndexOf('=');
				string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
				if (key == name)
					return eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
			}
			return null;
		}
	}

	internal sealed class Response : java.lang.Object, HttpServletResponse
	{
		private readonly MemoryStream body = new MemoryStream();
		private readonly Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		private int status = HttpServletResponse.SC_OK;
		private string reason = "OK";

		public void setStatus(int sc)
		{
			status = sc;
			// Every status except 200 gets the reason phrase "Status", not the standard phrase
			// that Jetty writes for the code.
			reason = sc == HttpServletResponse.SC_OK ? "OK" : "Status";
		}

		public void sendError(int sc, string msg)
		{
			status = sc;
			reason = msg == null ? "Error" : msg.Replace('\r', ' ').Replace('\n', ' ');
			body.SetLength(0);
			// The message is sent as a plain-text body, where Jetty renders an HTML error page.
			setContentType("text/plain; charset=utf-8");
			byte[] text = Encoding.UTF8.GetBytes(reason);
			body.Write(text, 0, text.Length);
		}

		public void setContentType(string type) => setHeader("Content-Type", type);
		public void setHeader(string name, string value) => headers[name] = value;
		public java.io.OutputStream getOutputStream() => new ikvm.io.OutputStreamWrapper(body);

		internal void WriteTo(Stream stream, bool close)
		{
			var head = new StringBuilder();
			head.Append("HTTP/1.1 ").Append(status).Append(' ').Append(reason).Append("\r\n");
			foreach (var header in headers)
				head.Append(header.Key).Append(": ").Append(header.Value).Append("\r\n");
			head.Append("Content-Length: ").Append(body.Length).Append("\r\n");
			if (close)
				head.Append("Connection: close\r\n");
			head.Append("\r\n");
			byte[] bytes = Encoding.ASCII.GetBytes(head.ToString());
			stream.Write(bytes, 0, bytes.Length);
			body.Position = 0;
			body.CopyTo(stream);
			stream.Flush();
		}
	}
}

namespace org.mortbay.jetty.security
{
	/// <summary>An HTTPS connector; the key store is a PKCS#12 file holding the server's certificate and key.</summary>
	public class SslSocketConnector : bio.SocketConnector
	{
		private string keystore, keyPassword;
		private X509Certificate2 certificate;

		public void setKeystore(string keystore) => this.keystore = keystore;
		public void setKeyPassword(string password) => keyPassword = password;

		/// <summary>Client certificates are not asked for, so the trust store is not read.</summary>
		public void setTruststore(string truststore)
		{
		}

		public void setTrustPassword(string password)
		{
		}

		protected override void Prepare() => certificate = X509CertificateLoader.LoadPkcs12FromFile(keystore, keyPassword);

		protected override Stream Secure(Stream stream)
		{
			var ssl = new SslStream(stream, false);
			ssl.AuthenticateAsServer(certificate);
			return ssl;
		}
	}

	/// <summary>A password or other secret of a user (the security interfaces of the library name it).</summary>
	public abstract class Credential : java.lang.Object
	{
	}
}

namespace org.mortbay.jetty.servlet
{
	/// <summary>A servlet context at a path of a server; the options (sessions, security) are not used here.</summary>
	public class Context : java.lang.Object
	{
		private readonly List<KeyValuePair<string, ServletHolder>> servlets = new List<KeyValuePair<string, ServletHolder>>();
		internal readonly string ContextPath;

		public Context(Server server, string contextPath, int options)
		{
			ContextPath = string.IsNullOrEmpty(contextPath) || contextPath == "/" ? "/" : contextPath.TrimEnd('/');
			server.AddContext(this);
		}

		/// <summary>Called before a context is created; nothing to do here.</summary>
		public static void __clinit()
		{
		}

		public void addServlet(ServletHolder holder, string pathSpec) => servlets.Add(new KeyValuePair<string, ServletHolder>(pathSpec, holder));

		/// <summary>The servlet for a path within the context: an exact spec, else the longest "/prefix/*", else "/".</summary>
		internal object FindServlet(string path)
		{
			foreach (var entry in servlets)
				if (entry.Key == path)
					return entry.Value.Servlet;
			object best = null;
			int bestLength = -1;
			foreach (var entry in servlets)
			{
				string spec = entry.Key;
				if (spec.EndsWith("/*", StringComparison.Ordinal))
				{
					string prefix = spec.Substring(0, spec.Length - 2);
					if ((path == prefix || path.StartsWith(prefix + "/", StringComparison.Ordinal)) && prefix.Length > bestLength)
					{
						best = entry.Value.Servlet;
						bestLength = prefix.Length;
					}
				}
				else if (spec == "/" && bestLength < 0)
					best = entry.Value.Servlet;
			}
			return best;
		}
	}

	public class ServletHolder : java.lang.Object
	{
		internal readonly object Servlet;

		public ServletHolder(object servlet) { Servlet = servlet; }
	}

	/// <summary>The session handling of a context (the session manager interface names it).</summary>
	public class SessionHandler : java.lang.Object
	{
	}
}

namespace org.mortbay.jetty.webapp
{
	/// <summary>A web application context (the webapp configuration interface names it).</summary>
	public class WebAppContext : java.lang.Object
	{
	}
}

namespace org.mortbay.resource
{
	/// <summary>A file or URL resource (the resource factory interface names it).</summary>
	public abstract class Resource : java.lang.Object
	{
	}
}

namespace org.mortbay.util
{
	/// <summary>The common base of the scanner's file and batch listeners.</summary>
	public interface IScannerListener
	{
	}
}
