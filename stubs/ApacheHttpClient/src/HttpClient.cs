// Stand-in for Apache HttpClient 4 and HttpCore (org.apache.http): HttpClients, CloseableHttpClient, HttpGet,
// responses and entities, RequestConfig, the retry handler and keep-alive strategy, over System.Net.Http.
using System;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Threading.Tasks;

namespace org.apache.http
{
	public interface HttpEntity
	{
		java.io.InputStream getContent();
	}

	public interface HttpResponse
	{
		HttpEntity getEntity();
	}
}

namespace org.apache.http.protocol
{
	public interface HttpContext
	{
	}
}

namespace org.apache.http.util
{
	public static class EntityUtils
	{
		/// <summary>Reads the rest of the entity's content and closes it.</summary>
		public static void consume(HttpEntity entity)
		{
			java.io.InputStream content = entity?.getContent();
			if (content == null)
				return;
			var buffer = new byte[4096];
			while (content.read(buffer, 0, buffer.Length) >= 0)
			{
			}
			content.close();
		}
	}
}

namespace org.apache.http.conn
{
	public interface ConnectionKeepAliveStrategy
	{
		long getKeepAliveDuration(HttpResponse response, protocol.HttpContext context);
	}
}

namespace org.apache.http.client
{
	public interface HttpRequestRetryHandler
	{
	}
}

namespace org.apache.http.client.config
{
	public sealed class RequestConfig : java.lang.Object
	{
		internal int connectTimeout = -1;
		internal int socketTimeout = -1;

		private RequestConfig()
		{
		}

		public static Builder custom() => new Builder();

		public sealed class Builder
		{
			private readonly RequestConfig config = new RequestConfig();

			internal Builder()
			{
			}

			public Builder setConnectTimeout(int connectTimeout) { config.connectTimeout = connectTimeout; return this; }
			public Builder setSocketTimeout(int socketTimeout) { config.socketTimeout = socketTimeout; return this; }
			public RequestConfig build() => config;
		}
	}
}

namespace org.apache.http.client.methods
{
	using System;

	public interface HttpUriRequest
	{
	}

	public class HttpGet : java.lang.Object, HttpUriRequest
	{
		internal readonly Uri Uri;

		public HttpGet(string uri)
		{
			// Only an absolute URI passes in this stub; Apache's HttpGet also accepts a relative
			// one and throws IllegalArgumentException only for a malformed URI.
			if (!Uri.TryCreate(uri, UriKind.Absolute, out Uri))
				throw new java.lang.IllegalArgumentException("Invalid URI: " + uri);
		}
	}

	public interface CloseableHttpResponse : HttpResponse, java.io.Closeable
	{
	}
}

namespace org.apache.http.impl.client
{
	using org.apache.http.client;
	using org.apache.http.client.config;
	using org.apache.http.client.methods;
	using org.apache.http.conn;
	using org.apache.http.conn.ssl;

	public static class HttpClients
	{
		public static HttpClientBuilder custom() => new HttpClientBuilder();
	}

	public class HttpClientBuilder : java.lang.Object
	{
		private HttpRequestRetryHandler retryHandler;
		private RequestConfig requestConfig;

		internal HttpClientBuilder()
		{
		}

		/// <summary>The factory of getSocketFactory(): the platform's TLS checks, which every client here uses.</summary>
		public HttpClientBuilder setSSLSocketFactory(SSLConnectionSocketFactory factory) => this;

		/// <summary>Each client here sends its requests on fresh connections, so no keep-alive time applies.</summary>
		public HttpClientBuilder setKeepAliveStrategy(ConnectionKeepAliveStrategy strategy) => this;

		public HttpClientBuilder setRetryHandler(HttpRequestRetryHandler handler) { retryHandler = handler; return this; }
		public HttpClientBuilder setDefaultRequestConfig(RequestConfig config) { requestConfig = config; return this; }

		public CloseableHttpClient build()
		{
			var handler = new SocketsHttpHandler { UseCookies = false, PooledConnectionLifetime = TimeSpan.Zero };
			if (requestConfig?.connectTimeout > 0)
				handler.ConnectTimeout = TimeSpan.FromMilliseconds(requestConfig.connectTimeout);
			var client = new System.Net.Http.HttpClient(handler);
			// In this stub the socket timeout limits the whole send up to the response headers,
			// unlike Apache, where it limits the wait between data packets.
			if (requestConfig?.socketTimeout > 0)
				client.Timeout = TimeSpan.FromMilliseconds(requestConfig.socketTimeout);
			return new CloseableHttpClient(client, (retryHandler as DefaultHttpRequestRetryHandler)?.RetryCount ?? 3);
		}
	}

	/// <summary>
	/// Retries a failed request up to retryCount times, as its Java original does for an idempotent request such as
	/// GET; not after a timeout, an unknown host, a refused connection or a TLS failure.
	/// </summary>
	public class DefaultHttpRequestRetryHandler : java.lang.Object, HttpRequestRetryHandler
	{
		internal readonly int RetryCount;

		public DefaultHttpRequestRetryHandler(int retryCount, bool requestSentRetryEnabled) { RetryCount = retryCount; }

		internal static bool IsRetriable(Exception e)
		{
			for (Exception x = e; x != null; x = x.InnerException)
				if (x is TimeoutException || x is OperationCanceledException || x is AuthenticationException ||
					(x is SocketException s && (s.SocketErrorCode == SocketError.HostNotFound || s.SocketErrorCode == SocketError.ConnectionRefused)))
					return false;
			return true;
		}
	}

	public class CloseableHttpClient : java.lang.Object, java.io.Closeable
	{
		private readonly System.Net.Http.HttpClient client;
		private readonly int retryCount;

		internal CloseableHttpClient(System.Net.Http.HttpClient client, int retryCount)
		{
			this.client = client;
			this.retryCount = retryCount;
		}

		public CloseableHttpResponse execute(HttpUriRequest request)
		{
			for (int attempt = 0; ; attempt++)
			{
				try
				{
					// This stub can only send a GET: any request other than HttpGet throws
					// InvalidCastException, where Apache's client runs any HttpUriRequest.
					var message = new HttpRequestMessage(HttpMethod.Get, ((HttpGet)request).Uri);
					return new Response(client.Send(message, HttpCompletionOption.ResponseHeadersRead));
				}
				catch (Exception e) when (e is HttpRequestException || e is IOException || e is TaskCanceledException)
				{
					if (attempt >= retryCount || !DefaultHttpRequestRetryHandler.IsRetriable(e))
						throw new java.io.IOException(e.Message, e);
				}
			}
		}

		public void close() => client.Dispose();

		private sealed class Response : java.lang.Object, CloseableHttpResponse, HttpEntity
		{
			private readonly HttpResponseMessage response;

			internal Response(HttpResponseMessage response) { this.response = response; }

			public HttpEntity getEntity() => this;
			public java.io.InputStream getContent() => new ikvm.io.InputStreamWrapper(response.Content.ReadAsStream());
			public void close() => response.Dispose();
		}
	}
}

namespace org.apache.http.ssl
{
	public interface TrustStrategy
	{
		bool isTrusted(java.security.cert.X509Certificate[] chain, string authType);
	}

	public static class SSLContexts
	{
		public static SSLContextBuilder custom() => new SSLContextBuilder();
	}

	public class SSLContextBuilder : java.lang.Object
	{
		private TrustStrategy trustStrategy;

		internal SSLContextBuilder()
		{
		}

		public SSLContextBuilder loadTrustMaterial(TrustStrategy trustStrategy)
		{
			this.trustStrategy = trustStrategy;
			return this;
		}

		public javax.net.ssl.SSLContext build()
		{
			var context = javax.net.ssl.SSLContext.getInstance("TLS");
			context.init(null, trustStrategy == null ? null : new javax.net.ssl.TrustManager[] { new StrategyTrustManager(trustStrategy) }, null);
			return context;
		}

		/// <summary>Trusts what the strategy trusts, else what the platform trusts.</summary>
		private sealed class StrategyTrustManager : java.lang.Object, javax.net.ssl.X509TrustManager
		{
			private readonly TrustStrategy strategy;

			internal StrategyTrustManager(TrustStrategy strategy) { this.strategy = strategy; }

			public void checkClientTrusted(java.security.cert.X509Certificate[] chain, string authType) => checkServerTrusted(chain, authType);

			public void checkServerTrusted(java.security.cert.X509Certificate[] chain, string authType)
			{
				if (strategy.isTrusted(chain, authType))
					return;
				using var platform = new System.Security.Cryptography.X509Certificates.X509Chain();
				for (int i = 1; i < chain.Length; i++)
					platform.ChainPolicy.ExtraStore.Add(chain[i].NetCertificate);
				if (chain.Length == 0 || !platform.Build(chain[0].NetCertificate))
					throw new java.security.GeneralSecurityException("Server certificate not trusted");
			}

			public java.security.cert.X509Certificate[] getAcceptedIssuers() => new java.security.cert.X509Certificate[0];
		}
	}
}

namespace org.apache.http.conn.ssl
{
	/// <summary>TLS for the client's connections: the platform's certificate and host name checks.</summary>
	public class SSLConnectionSocketFactory : java.lang.Object
	{
		private SSLConnectionSocketFactory()
		{
		}

		public static SSLConnectionSocketFactory getSocketFactory() => new SSLConnectionSocketFactory();
	}

	public class TrustAllStrategy : java.lang.Object, org.apache.http.ssl.TrustStrategy
	{
		public bool isTrusted(java.security.cert.X509Certificate[] chain, string authType) => true;
	}
}
