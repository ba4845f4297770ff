/*
 * Describes an XML-RPC endpoint as protocol, host, optional port and normalized path, plus the
 * user, auth and callback values that travel as query parameters. parse reads a string through
 * System.Uri and hands its query to setParams, while getParams and appendParam write the same
 * three parameters back, escaped. The callback is itself a URL, parsed recursively and written
 * with toString. A null port resolves to the protocol's default in getPort, and equality and
 * hashing both use that resolved port. toString omits all parameters, and getIdentifierString adds
 * only the user.
 */
using IKVM.Attributes;
using java.lang;
using org.apache.commons.lang3;
using System;

namespace de.cyteren.com.rpc.xmlrpc.http {
    /// <summary>
    /// Transport token of XML-RPC over HTTP: the protocol, host, port and path of an XML-RPC
    /// server, plus the caller's login (user and auth hash) and the caller's own callback server,
    /// which travel with each call as query parameters.
    /// </summary>
    public class URL : java.lang.Object, de.cyteren.com.rpc.common.RpcTransportToken {
        // Names of the query parameters that getParams writes and parse reads.
        private const string PARAM_USER = "user";
        private const string PARAM_AUTH = "auth";
        private const string PARAM_CALLBACK = "callback";

        private Protocol type;
        private string host;
        /// <summary>
        /// Kept as given, null or not, so clone preserves the difference even though equals and
        /// hashCode ignore it.
        /// </summary>
        private Integer port;
        private string path;
        private string user;
        private string auth;
        /// <summary>
        /// Written by getParams through toString, so the callback's own user, auth and callback are
        /// not carried along.
        /// </summary>
        private URL callbackUrl;

        /// <summary>
        /// A null port stands for the default port of the protocol; an empty path for "/".
        /// </summary>
        public URL(Protocol type, string host, Integer port, string path) {
            Validate.notNull((object)type, "type=null", new object[0]);
            Validate.notEmpty(java.lang.CharSequence.Cast(host), "host=empty", new object[0]);
            this.type = type;
            this.host = host;
            this.port = port;
            // Examples: null or "" becomes "/", "xml-rpc" becomes "/xml-rpc", and "/a/" stays as
            // it is.
            this.path = StringUtils.isEmpty(java.lang.CharSequence.Cast(path)) ? "/" : (path.StartsWith("/", StringComparison.Ordinal) ? path : "/" + path);
        }

        /// <summary>
        /// Reads back what toString and getParams wrote, for example
        /// "https://host:8443/xml-rpc?user=a&amp;auth=b". Unknown parameters are ignored.
        /// </summary>
        public static URL parse(string url) {
            Validate.notEmpty(java.lang.CharSequence.Cast(url), "url=empty", new object[0]);
            Uri uri;
            // Only absolute strings pass; "host/xml-rpc" without a scheme is rejected here.
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) {
                throw new IllegalArgumentException("Not a URL: " + url);
            }
            // Throws for any scheme other than http or https, such as "ftp".
            Protocol protocol = Protocol.forScheme(uri.Scheme);
            URL result = new URL(protocol, uri.Host, uri.IsDefaultPort ? null : Integer.valueOf(uri.Port), uri.AbsolutePath);
            // Uri.Query is empty or starts with '?'; trimming an empty query leaves "", which
            // setParams ignores.
            result.setParams(uri.Query.TrimStart('?'));
            return result;
        }

        /// <summary>
        /// Takes over user, auth and callback from a query string as getParams writes it.
        /// </summary>
        public virtual void setParams(string query) {
            if (StringUtils.isEmpty(java.lang.CharSequence.Cast(query))) {
                return;
            }
            foreach (string pair in query.Split('&')) {
                // The split is at the first '=', so a value may itself contain '='.
                int split = pair.IndexOf('=');
                // Skips pairs with no '=' or an empty name such as "=x"; "user=" still sets an
                // empty user.
                if (split <= 0) {
                    continue;
                }
                string name = Uri.UnescapeDataString(pair.Substring(0, split));
                // '+' becomes a space before unescaping, so an escaped %2B still yields a literal
                // plus.
                string value = Uri.UnescapeDataString(pair.Substring(split + 1).Replace('+', ' '));
                if (PARAM_USER.Equals(name)) {
                    this.user = value;
                } else if (PARAM_AUTH.Equals(name)) {
                    this.auth = value;
                } else if (PARAM_CALLBACK.Equals(name)) {
                    // Pairs are applied in order, so a repeated name overwrites the earlier value,
                    // and a malformed callback throws after earlier pairs were already taken.
                    this.callbackUrl = URL.parse(value);
                }
            }
        }

        /// <summary>
        /// The query string sent with each call: user, auth and callback, each only when set.
        /// Null when none is set.
        /// </summary>
        public virtual string getParams() {
            StringBuilder query = new StringBuilder();
            appendParam(query, PARAM_USER, this.user);
            appendParam(query, PARAM_AUTH, this.auth);
            appendParam(query, PARAM_CALLBACK, this.callbackUrl != null ? this.callbackUrl.toString() : null);
            // Yields null rather than "" so callers can tell that no parameter exists.
            return query.length() > 0 ? query.toString() : null;
        }

        private static void appendParam(StringBuilder query, string name, string value) {
            if (value == null) {
                return;
            }
            if (query.length() > 0) {
                query.append("&");
            }
            // EscapeDataString encodes '&', '=' and spaces, so setParams splits and reads the
            // value back unchanged.
            query.append(name).append("=").append(Uri.EscapeDataString(value));
        }

        public virtual Protocol getType() {
            return this.type;
        }

        public virtual string getHost() {
            return this.host;
        }

        public virtual int getPort() {
            // Example: HTTP with a null port gives 80, and SSL with a null port gives 443.
            return this.port != null ? this.port.intValue() : this.type.getDefaultPort();
        }

        public virtual string getPath() {
            return this.path;
        }

        public virtual string getUser() {
            return this.user;
        }

        public virtual void setUser(string user) {
            this.user = user;
        }

        public virtual string getAuth() {
            return this.auth;
        }

        public virtual void setAuth(string auth) {
            this.auth = auth;
        }

        public virtual bool hasCallbackUrl() {
            return this.callbackUrl != null;
        }

        public virtual void setCallbackUrl(URL callbackUrl) {
            this.callbackUrl = callbackUrl;
        }

        /// <summary>
        /// A copy whose callback can be set without touching the shared token.
        /// </summary>
        public new virtual URL clone() {
            // The constructor re-normalizes a path that is already normalized, so the copy gets
            // the same path.
            URL copy = new URL(this.type, this.host, this.port, this.path);
            copy.user = this.user;
            copy.auth = this.auth;
            // The callback object is shared, not copied, so changes to its user or auth show
            // through both URLs.
            copy.callbackUrl = this.callbackUrl;
            return copy;
        }

        public virtual string getIdentifierString() {
            // The user tells apart the logins on one server; the auth hash stays out, because the
            // identifier appears in thread names and logs.
            StringBuilder identifier = new StringBuilder().append(this.type.getScheme()).append("://");
            if (this.user != null) {
                identifier.append(this.user).append("@");
            }
            return identifier.append(this.host).append(":").append(this.getPort()).append(this.path).toString();
        }

        public override string toString() {
            return new StringBuilder().append(this.type.getScheme()).append("://").append(this.host).append(":").append(this.getPort()).append(this.path).toString();
        }

        public override int hashCode() {
            int result = 1;
            result = 31 * result + this.type.hashCode();
            result = 31 * result + java.lang.String.instancehelper_hashCode(this.host);
            // Uses the resolved port, matching equals, so a null port and an explicit default hash
            // alike.
            result = 31 * result + this.getPort();
            result = 31 * result + java.lang.String.instancehelper_hashCode(this.path);
            result = 31 * result + (this.user != null ? java.lang.String.instancehelper_hashCode(this.user) : 0);
            result = 31 * result + (this.auth != null ? java.lang.String.instancehelper_hashCode(this.auth) : 0);
            result = 31 * result + (this.callbackUrl != null ? this.callbackUrl.hashCode() : 0);
            return result;
        }

        public override bool equals(object obj) {
            if ((object)this == obj) {
                return true;
            }
            // Requires the exact same runtime type, so a subclass instance never equals a plain
            // URL.
            if (obj == null || (object)this.GetType() != (object)obj.GetType()) {
                return false;
            }
            URL other = (URL)obj;
            // Protocol instances are single static objects, so comparing them by reference is
            // enough.
            return this.type == other.type
                && java.lang.String.instancehelper_equals(this.host, (object)other.host)
                && this.getPort() == other.getPort()
                && java.lang.String.instancehelper_equals(this.path, (object)other.path)
                && same(this.user, other.user)
                && same(this.auth, other.auth)
                && same(this.callbackUrl, other.callbackUrl);
        }

        private static bool same(object a, object b) {
            // Two nulls count as equal, and a null never equals a non-null.
            return a == null ? b == null : a.Equals(b);
        }

        /// <summary>
        /// The protocols a URL can name. HTTPS and SSL both run over TLS.
        /// </summary>
        [Serializable]
        public sealed class Protocol : java.lang.Enum {
            public static readonly Protocol HTTP = new Protocol("HTTP", 0, "http", 80);
            public static readonly Protocol HTTPS = new Protocol("HTTPS", 1, "https", 443);
            /// <summary>
            /// Shares scheme and port with HTTPS, so it differs only in its type; forScheme never
            /// returns it, and a parsed SSL URL comes back as HTTPS and is not equal to the
            /// original.
            /// </summary>
            public static readonly Protocol SSL = new Protocol("SSL", 2, "https", 443);

            /// <summary>
            /// This order sets both values() and the match priority in forScheme.
            /// </summary>
            private static readonly Protocol[] allValues = new Protocol[] { HTTP, HTTPS, SSL };

            private readonly string scheme;
            private readonly int defaultPort;

            private Protocol(string name, int ordinal, string scheme, int defaultPort) : base(name, ordinal) {
                this.scheme = scheme;
                this.defaultPort = defaultPort;
            }

            public string getScheme() {
                return this.scheme;
            }

            public int getDefaultPort() {
                return this.defaultPort;
            }

            internal static Protocol forScheme(string scheme) {
                foreach (Protocol protocol in allValues) {
                    // Compared without regard to case, though Uri.Scheme is already lowercase.
                    if (protocol.scheme.Equals(scheme, StringComparison.OrdinalIgnoreCase)) {
                        return protocol;
                    }
                }
                throw new IllegalArgumentException("Unsupported protocol " + scheme);
            }

            public static Protocol[] values() {
                return (Protocol[])allValues.Clone();
            }

            public static Protocol valueOf(string name) {
                // Matches the constant names "HTTP", "HTTPS" or "SSL", not schemes.
                return (Protocol)java.lang.Enum.valueOf(IKVM.Runtime.ClassLiteral<Protocol>.Value, name);
            }
        }
    }
}
