using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.xmlrpc.http;
using IKVM.Runtime;
using java.lang;
using java.util.concurrent;
using org.apache.commons.lang3;
using System.Runtime.CompilerServices;

namespace de.cyteren.integration.uci.v30.client.transport.http
{


  /// <summary>
  /// This class provides basic functionality for converting an authentication token to an according URL. 
  /// Internally a cache is used to save the temporary tokens.
  /// </summary>

  /// <summary>
  /// Utility class to convert LoginUrlAuthToken authentication tokens into URLs and back.
  /// 
  /// XMLRPC-HTTP is designed in a way that allows for multiple sessions and thus multiple authentication during one connection. That said, XMLRPC-HTTP passes the authentication token to the converter, which then produces an URL to pass to XMLRPC-HTTP for the connect. On a server to client connection (XMLRPC callback connection), it will pass this URL, and the converter converts back to the authentication token, which is then passed to the receiver.
  /// </summary>
  internal class LoginUrlAuthTokenConverter : object, RpcAuthTokenConverter
  {


    /// <summary>
    /// A hashtable to cache the returned authentication tokens. This is used to bring back an URL to the authentication token in batch/bulk operations.
    /// </summary>
		private ConcurrentMap cache;

    internal LoginUrlAuthTokenConverter()
		{
			cache = new ConcurrentHashMap(16, 0.75f, 1);
		}

    /// <summary>
    /// This method converts an URL back to an authentication token. It is passed the URL the client is called back on (See XMLRPC-HTTP). 
    /// It will return the authentication token currently valid for the referenced user. 
    /// </summary>
    public virtual LoginUrlAuthToken convert(URL paramURL)
		{
			string str = paramURL.getUser();
			if (str != null)
				return (LoginUrlAuthToken)cache.get(str);
			return null;
		}

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal virtual void clearCache()
		{
			cache.clear();
		}

    /// <summary>
    /// This method converts an authentication token to an URL. It will be called by the XMLRPC-HTTP layer and
    /// takes the authentication token provided. Internally, the provided token is cached and will be able to be
    /// converted back to the same token when passed with converter.convert(URL) by the XMLRPC-HTTP layer. XMLRPC-HTTP
    /// considers an authentication token to be converted back when it is start a callback connection to the client
    /// (see XMLRPC-HTTP-API) 
    /// </summary>
    public virtual URL convert(LoginUrlAuthToken paramLoginUrlAuthToken)
		{
			URL localURL = paramLoginUrlAuthToken.getUrl();
			Validate.notNull((object)localURL, "authToken.url", new object[0]);
			cache.put(paramLoginUrlAuthToken.getLoginId(), paramLoginUrlAuthToken);
			return localURL;
		}

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal virtual void clearFromCache(LoginUrlAuthToken paramLoginUrlAuthToken)
		{
			cache.remove(paramLoginUrlAuthToken.getLoginId());
		}

		public virtual RpcAuthToken convert(RpcTransportToken paramRpcTransportToken)
		{
			return this.convert((URL)paramRpcTransportToken);
		}

		public virtual RpcTransportToken convert(RpcAuthToken paramRpcAuthToken)
		{
			return this.convert((LoginUrlAuthToken)paramRpcAuthToken);
		}

		public virtual Class getAuthType()
		{
			return ClassLiteral<LoginUrlAuthToken>.Value;
		}

		public virtual Class getTransportType()
		{
			return ClassLiteral<de.cyteren.com.rpc.xmlrpc.http.URL>.Value;
		}
	}
}
