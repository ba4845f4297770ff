/*
 * Builds the authentication token for one login against the remote XML-RPC endpoint. At
 * construction it queries the server's information page to learn whether Active Directory login is
 * on, then derives authHash in one of two formats. It finally builds the endpoint URL carrying
 * that hash and the user. equals and hashCode depend on loginId alone, so tokens for the same
 * login compare equal whatever their host or password. getUrl returns the token's own URL object,
 * into which HttpUcpTransportServer writes the callback address.
 */
using java.io;
using java.lang;
using java.security;
using java.util;
using javax.net.ssl;
using net.sf.json;
using org.apache.commons.lang3;
using org.apache.http;
using org.apache.http.client.config;
using org.apache.http.client.methods;
using org.apache.http.conn;
using org.apache.http.conn.ssl;
using org.apache.http.impl.client;
using org.apache.http.protocol;
using org.apache.http.util;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.xmlrpc.http;
using de.cyteren.integration.uci.v30.client.utils;

namespace de.cyteren.integration.uci.v30.client.transport.http;

internal class LoginUrlAuthToken : Object, RpcAuthToken
{
    /// <summary>
    /// Path appended to host and port for every XML-RPC request URL.
    /// </summary>
    private const string ENDPOINT = "/xml-rpc";

    private string loginId;

    private string authHash;

    private URL url;

    internal LoginUrlAuthToken(string serverHost, int serverPort, bool secure, string loginId, string password)
    {
        Validate.notEmpty(loginId, "loginId=empty", new object[0]);
        Validate.notNull((object)password, "password=null", new object[0]);
        Validate.notEmpty(serverHost, "serverHost=empty", new object[0]);
        if (serverPort <= 0)
        {
            throw new IllegalArgumentException("serverPort must not be less or equal to zero");
        }

        // Stays false whenever the information request or its parsing fails, so the
        // non-Active-Directory hash format becomes the fallback.
        bool activeDirectory = false;
        // check if Active Directory is activated
        string infoUrl =
            new URL(secure ? URL.Protocol.HTTPS : URL.Protocol.HTTP, serverHost, Integer.valueOf(serverPort), "/ucp-free/info/serverinformations/")
                .ToString();
        SSLConnectionSocketFactory socketFactory = SSLConnectionSocketFactory.getSocketFactory();
        ConnectionKeepAliveStrategy keepAliveStrategy = new KeepAliveStrategy();

        try
        {
            // Retries a failed request up to 10 times, but not once the request was fully sent;
            // connections time out after 2000 ms and reads after 1000 ms.
            CloseableHttpClient client = HttpClients.custom()
                .setSSLSocketFactory(socketFactory)
                .setKeepAliveStrategy(keepAliveStrategy)
                .setRetryHandler(new DefaultHttpRequestRetryHandler(10, false))
                .setDefaultRequestConfig(RequestConfig.custom().setConnectTimeout(2000).setSocketTimeout(1000).build())
                .build();

            try
            {
                HttpGet request = new HttpGet(infoUrl);
                CloseableHttpResponse response = client.execute((HttpUriRequest)request);

                try
                {
                    HttpEntity entity = ((HttpResponse)response).getEntity();
                    activeDirectory = this.isActiveDirectoryActivated(entity);
                    // Consuming the entity releases the connection before the response and client
                    // are closed.
                    EntityUtils.consume(entity);
                }
                finally
                {
                    if (response != null)
                    {
                        ((Closeable)response).close();
                    }
                }
            }
            finally
            {
                if (client != null)
                {
                    client.close();
                }
            }
        }
        catch (global::System.Exception ex)
        {
            // Any failure in the lookup is printed and construction continues rather than failing.
            Throwable.instancehelper_printStackTrace(ex);
        }

        this.loginId = loginId;
        try
        {
            if (activeDirectory)
            {
                // Active Directory form: Base64 of the bytes of loginId*password in the default
                // charset, e.g. user and pw give user*pw, encoded as dXNlcipwdw==.
                string credentials = new StringBuilder().append(loginId).append("*").append(password).toString();
                this.authHash = Base64.getEncoder().encodeToString(String.instancehelper_getBytes(credentials));
            }
            else
            {
                // Other form: loginId, a colon, then the encrypted text of
                // loginId*encryptedPassword; e.g. for user this is user: followed by the
                // encryption of user* plus the encrypted password.
                string hashedPassword = EncryptionUtils.encryptFromString(password);
                this.authHash =
                    new StringBuilder().append(loginId).append(":").append(EncryptionUtils.encryptFromString(new StringBuilder()
                            .append(loginId).append("*").append(hashedPassword).toString()))
                        .toString();
            }
        }
        catch (NoSuchAlgorithmException ex)
        {
            // On this exception authHash stays null and is still set on the URL below.
            ex.printStackTrace();
        }

        this.url = this.createServerUrl(serverHost, serverPort, secure);
        this.url.setAuth(this.authHash);
        this.url.setUser(loginId);
    }

    private bool isActiveDirectoryActivated(HttpEntity entity)
    {
        string content = "";
        // Lines are joined without separators before parsing as one JSON object; a parse error or
        // a missing activeDirectory key is thrown to the constructor's catch.
        DataInputStream input = new DataInputStream(entity.getContent());
        BufferedReader reader = new BufferedReader((Reader)new InputStreamReader((InputStream)input));

        string line;
        while ((line = reader.readLine()) != null)
        {
            content = new StringBuilder().append(content).append(line).toString();
        }

        JSONObject json = JSONObject.fromObject((object)content);
        return json.getBoolean("activeDirectory");
    }

    private URL createServerUrl(string serverHost, int serverPort, bool secure)
    {
        // Same host and port as the information request, with the XML-RPC endpoint path.
        return secure ? new URL(URL.Protocol.HTTPS, serverHost, Integer.valueOf(serverPort), ENDPOINT) : new URL(URL.Protocol.HTTP, serverHost, Integer.valueOf(serverPort), ENDPOINT);
    }

    internal virtual string getLoginId()
    {
        return this.loginId;
    }

    internal virtual URL getUrl()
    {
        return this.url;
    }

    public override int hashCode()
    {
        int result = 1;
        // Only loginId contributes, matching equals; a null loginId gives 31.
        result = 31 * result + (this.loginId != null ? String.instancehelper_hashCode(this.loginId) : 0);
        return result;
    }

    public override bool equals(object other)
    {
        if ((object)this == other)
        {
            return true;
        }
        else if (other == null)
        {
            return false;
        }
        else if (this.GetType() != other.GetType())
        {
            return false;
        }
        else
        {
            LoginUrlAuthToken token = (LoginUrlAuthToken)other;
            if (this.loginId == null)
            {
                return token.loginId == null;
            }
            else
            {
                return String.instancehelper_equals(this.loginId, (object)token.loginId);
            }
        }
    }

    private sealed class KeepAliveStrategy : Object, ConnectionKeepAliveStrategy
    {
        public long getKeepAliveDuration(HttpResponse response, HttpContext context)
        {
            // Connections are kept alive for 1000 ms regardless of what the response headers say.
            return 1000L;
        }
    }
}
