/*
 * Builds RPC clients whose calls go to servers identified by DirectTransportToken, meaning servers
 * looked up by name in the registry used by DirectRpcOutgoingRequestProcessor. Each static factory
 * constructs a client, sets a default target token, a callback token or both, and returns it. The
 * default target is stored by the base class through setDefaultServerTransportToken, while the
 * callback token stays in this class. createOutgoingRequestProcessor reads the callback field at
 * the moment it is called. A processor therefore carries whatever callback token was set before it
 * was created.
 */
using IKVM.Attributes;
using System;

namespace de.cyteren.com.rpc.direct {
    [Signature("Lde/cyteren/com/rpc/client/RpcClientBase<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
    public class DirectRpcClient : de.cyteren.com.rpc.client.RpcClientBase {
        /// <summary>
        /// Stays null unless one of the callback factories sets it. The processor constructor
        /// replaces null with a token that has no server name.
        /// </summary>
        private DirectTransportToken callbackServerToken;

        [LineNumberTable(20)]
        public DirectRpcClient() {
        }

        /// <summary>
        /// The token constructor rejects a null or empty name through Validate.notEmpty, so a bad
        /// name fails here, before any client is returned.
        /// </summary>
        [LineNumberTable(new byte[] { 31, 103, 105 })]
        private void setDefaultServerName(string serverName) {
            DirectTransportToken token = new DirectTransportToken(serverName);
            setDefaultServerTransportToken(token);
        }

        /// <summary>
        /// Validated the same way as the default name. An empty string throws instead of being
        /// stored.
        /// </summary>
        [LineNumberTable(new byte[] { 14, 108 })]
        private void setCallbackServerName(string serverName) {
            callbackServerToken = new DirectTransportToken(serverName);
        }

        /// <summary>
        /// Stores the token as given, with no validation. A null token leaves the client as if no
        /// callback had been set.
        /// </summary>
        private void setCallbackServerToken(DirectTransportToken token) {
            callbackServerToken = token;
        }

        [LineNumberTable(new byte[] { 159, 166, 102, 103 })]
        [Signature("(Ljava/lang/String;)Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
        public static de.cyteren.com.rpc.client.RpcClient createWithDefaultServer(string defaultServerName) {
            DirectRpcClient client = new DirectRpcClient();
            client.setDefaultServerName(defaultServerName);
            return client;
        }

        [LineNumberTable(new byte[] { 159, 172, 102, 103 })]
        [Signature("(Lde/cyteren/com/rpc/direct/DirectTransportToken;)Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
        public static de.cyteren.com.rpc.client.RpcClient createWithDefaultServer(DirectTransportToken defaultServerToken) {
            DirectRpcClient client = new DirectRpcClient();
            client.setDefaultServerTransportToken(defaultServerToken);
            return client;
        }

        /// <summary>
        /// Sets only the callback token, so no default target is set here.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 178, 102, 103 })]
        [Signature("(Ljava/lang/String;)Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
        public static de.cyteren.com.rpc.client.RpcClient createWithCallbackServer(string callbackServerName) {
            DirectRpcClient client = new DirectRpcClient();
            client.setCallbackServerName(callbackServerName);
            return client;
        }

        [LineNumberTable(new byte[] { 159, 184, 102, 103 })]
        [Signature("(Lde/cyteren/com/rpc/direct/DirectTransportToken;)Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
        public static de.cyteren.com.rpc.client.RpcClient createWithCallbackServer(DirectTransportToken callbackServerToken) {
            DirectRpcClient client = new DirectRpcClient();
            client.setCallbackServerToken(callbackServerToken);
            return client;
        }

        /// <summary>
        /// Sets the default first and then the callback. If the default name is invalid, the call
        /// throws before the callback name is checked.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 191, 102, 103, 103 })]
        [Signature("(Ljava/lang/String;Ljava/lang/String;)Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
        public static de.cyteren.com.rpc.client.RpcClient createWithDefaultAndCallbackServer(string defaultServerName, string callbackServerName) {
            DirectRpcClient client = new DirectRpcClient();
            client.setDefaultServerName(defaultServerName);
            client.setCallbackServerName(callbackServerName);
            return client;
        }

        [LineNumberTable(new byte[] { 7, 102, 103, 103 })]
        [Signature("(Lde/cyteren/com/rpc/direct/DirectTransportToken;Lde/cyteren/com/rpc/direct/DirectTransportToken;)Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
        public static de.cyteren.com.rpc.client.RpcClient createWithDefaultAndCallbackServer(DirectTransportToken defaultServerToken, DirectTransportToken callbackServerToken) {
            DirectRpcClient client = new DirectRpcClient();
            client.setDefaultServerTransportToken(defaultServerToken);
            client.setCallbackServerToken(callbackServerToken);
            return client;
        }

        /// <summary>
        /// Each processor gets the callback token as it is when this method runs, so processors
        /// created earlier keep the older value.
        /// </summary>
        [LineNumberTable(90)]
        [Signature("()Lde/cyteren/com/rpc/client/OutgoingRequestProcessor<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
        protected internal override de.cyteren.com.rpc.client.OutgoingRequestProcessor createOutgoingRequestProcessor() {
            return new DirectRpcOutgoingRequestProcessor(callbackServerToken);
        }
    }
}
