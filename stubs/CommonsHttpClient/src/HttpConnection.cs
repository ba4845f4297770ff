// Stand-in for Apache Commons HttpClient 3 (org.apache.commons.httpclient): HttpConnection, HttpState, HttpMethod,
// PostMethod, StringRequestEntity, Protocol and the socket factory types.
using System;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace org.apache.commons.httpclient
{
	/// <summary>
	/// One connection to a host. open() connects the socket; requests sent over it go through an HttpClient whose
	/// handler uses this socket (and, for https, puts TLS on it).
	/// </summary>
	public class HttpConnection : java.lang.Object
	{
		private readonly string host;
		private readonly int port;
		private readonly @params.HttpConnectionParams @params = new @params.HttpConnectionParams();
		private protocol.Protocol protocol;
		private Socket socket;
		private HttpClient client;

		public HttpConnection(string host, int port)
		{
			this.host = host;
			this.port = port;
		}

		public @params.HttpConnectionParams getParams() => @params;
		public void setProtocol(protocol.Protocol protocol) => this.protocol = protocol;

		public void open()
		{
			try
			{
				socket = Connect(CancellationToken.None).GetAwaiter().GetResult();
			}
			catch (Exception e) when (e is SocketException || e is OperationCanceledException || e is IOException)
			{
				throw new java.io.IOException(e.Message, e);
			}
		}

		public void close()
		{
			client?.Dispose();
			client = null;
			socket?.Dispose();
			socket = null;
		}

		private async Task<Socket> Connect(CancellationToken cancellation)
		{
			var s = new Socket(SocketType.Stream, ProtocolType.Tcp) { NoDelay = true };
			using var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellation);
			if (@params.getConnectionTimeout() > 0)
				timeout.CancelAfter(@params.getConnectionTimeout());
			try
			{
				await s.ConnectAsync(host, port, timeout.Token).ConfigureAwait(false);
			}
			catch
			{
				s.Dispose();
				throw;
			}
			return s;
		}

		internal Uri CreateUri(string path, string query)
		{
			var uri = new UriBuilder(protocol?.getScheme() ?? "http", host, port, path ?? "/");
			if (!string.IsNullOrEmpty(query))
				uri.Query = query;
			return uri.Uri;
		}

		internal HttpClient Client()
		{
			if (client != null)
				return client;
			var handler = new SocketsHttpHandler
			{
				UseCookies = false,
				ConnectCallback = async (context, cancellation) =>
				{
					Socket s = Interlocked.Exchange(ref socket, null);
					if (s == null || !s.Connected)
						s = await Connect(cancellation).ConfigureAwait(false);
					return new NetworkStream(s, true);
				},
			};
			return client = new HttpClient(handler) { Timeout = Timeout.InfiniteTimeSpan };
		}
	}

	/// <summary>The cookies and credentials of an HTTP session (none are kept by the requests made here).</summary>
	public class HttpState : java.lang.Object
	{
	}

	public interface HttpMethod
	{
		int execute(HttpState state, HttpConnection connection);
		java.io.InputStream getResponseBodyAsStream();
		void abort();
	}
}

namespace org.apache.commons.httpclient.@params
{
	public class HttpConnectionParams : java.lang.Object
	{
		private int connectionTimeout;

		public int getConnectionTimeout() => connectionTimeout;
		public void setConnectionTimeout(int timeout) => connectionTimeout = timeout;
	}
}

namespace org.apache.commons.httpclient.methods
{
	public interface RequestEntity
	{
	}

	public class StringRequestEntity : java.lang.Object, RequestEntity
	{
		private readonly string content;
		private readonly string contentType;
		private readonly string charset;

		public StringRequestEntity(string content, string contentType, string charset)
		{
			this.content = content;
			this.contentType = contentType;
			this.charset = charset;
		}

		internal HttpContent ToContent()
		{
			var bytes = new ByteArrayContent(Encoding.GetEncoding(charset ?? "ISO-8859-1").GetBytes(content ?? ""));
			if (contentType != null)
				bytes.Headers.TryAddWithoutValidation("Content-Type", charset == null ? contentType : contentType + "; charset=" + charset);
			return bytes;
		}
	}

	public class PostMethod : java.lang.Object, HttpMethod
	{
		private readonly string path;
		private readonly CancellationTokenSource abortion = new CancellationTokenSource();
		private string queryString;
		private RequestEntity requestEntity;
		private HttpResponseMessage response;

		public PostMethod(string uri)
		{
			path = uri;
		}

		public void setQueryString(string queryString) => this.queryString = queryString;
		public void setRequestEntity(RequestEntity requestEntity) => this.requestEntity = requestEntity;

		/// <summary>Sends the request over the connection and returns the HTTP status code.</summary>
		public int execute(HttpState state, HttpConnection connection)
		{
			// The state argument is never read, unlike HttpClient 3, whose methods take cookies
			// and credentials from it. Only a StringRequestEntity gives the request a body; any
			// other entity sends none.
			var request = new HttpRequestMessage(System.Net.Http.HttpMethod.Post, connection.CreateUri(path, queryString))
			{
				Content = (requestEntity as StringRequestEntity)?.ToContent(),
				Version = System.Net.HttpVersion.Version11,
			};
			try
			{
				response = connection.Client().Send(request, HttpCompletionOption.ResponseHeadersRead, abortion.Token);
			}
			catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException || e is IOException)
			{
				throw new java.io.IOException(abortion.IsCancellationRequested ? "Method has been aborted" : e.Message, e);
			}
			return (int)response.StatusCode;
		}

		public java.io.InputStream getResponseBodyAsStream()
		{
			return response == null ? null : new ikvm.io.InputStreamWrapper(response.Content.ReadAsStream());
		}

		public void abort() => abortion.Cancel();
	}
}

namespace org.apache.commons.httpclient.protocol
{
	public interface ProtocolSocketFactory
	{
	}

	public interface SecureProtocolSocketFactory : ProtocolSocketFactory
	{
	}

	/// <summary>TLS with the platform's certificate checks.</summary>
	public class SSLProtocolSocketFactory : java.lang.Object, SecureProtocolSocketFactory
	{
	}

	/// <summary>The scheme of a connection; the connection's own port is used.</summary>
	public class Protocol : java.lang.Object
	{
		private readonly string scheme;

		/// <summary>
		/// The factory and the default port are ignored and no argument is checked in this stub.
		/// HttpClient 3's Protocol throws IllegalArgumentException for a null scheme, a null
		/// factory or a port that is not positive.
		/// </summary>
		public Protocol(string scheme, ProtocolSocketFactory factory, int defaultPort)
		{
			this.scheme = scheme;
		}

		public string getScheme() => scheme;
	}
}
