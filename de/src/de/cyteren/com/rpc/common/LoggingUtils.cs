/*
 * Renders RPC requests, their parameters and their return values as one-line readable strings for
 * logging. Each public method creates a StringBuilder and appends a fixed prefix. It then hands
 * the values to appendRpcParameters or appendRpcValue, which recurse through appendRpcList and
 * appendRpcMap for nested collections. The class holds no state and its constructor is private, so
 * every member is used statically.
 */
namespace de.cyteren.com.rpc.common
{
    using java.lang;
    using java.util;
    using de.cyteren.com.rpc.client;
    using de.cyteren.com.rpc.server;
    
    public class LoggingUtils : Object
    {
        /// <summary>
        /// Chooses a rendering by runtime type, checked in this order: null becomes &lt;null&gt;,
        /// lists and maps recurse, strings are wrapped in quotes, byte arrays are replaced by a
        /// placeholder so raw payloads are not dumped, and anything else uses its toString. For
        /// example, a list holding "a" and 5 renders as ["a", 5].
        /// </summary>
        private static void appendRpcValue(StringBuilder builder, object value)
        {
            if (value == null)
            {
                builder.append("<null>");
            }
            else if (value is java.util.List)
            {
                appendRpcList(builder, (java.util.List)value);
            }
            else if (value is java.util.Map)
            {
                appendRpcMap(builder, (java.util.Map)value);
            }
            else if (value is string)
            {
                builder.append("\"");
                builder.append(java.lang.Object.instancehelper_toString(value));
                builder.append("\"");
            }
            else if (value is byte[])
            {
                builder.append("<binary data>");
            }
            else
            {
                builder.append(java.lang.Object.instancehelper_toString(value));
            }
        }

        private static void appendRpcList(StringBuilder builder, java.util.List list)
        {
            builder.append("[");
            var size = 0;
            var iterator = list.iterator();
            while (iterator.hasNext())
            {
                object obj = iterator.next();
                appendRpcValue(builder, obj);
                // The running count is compared with list.size() so that a separator goes between
                // elements but not after the last one; a three-element list gets two separators.
                size++;
                if (size < list.size())
                {
                    builder.append(", ");
                }
            }
            builder.append("]");
        }

        private static void appendRpcMap(StringBuilder builder, Map map)
        {
            builder.append("{");
            var size = 0;
            var iterator = map.entrySet().iterator();
            while (iterator.hasNext())
            {
                var entry = (Map.Entry) iterator.next();
                // Keys are appended through their own toString, without quotes or recursion, while
                // values go through appendRpcValue, so a string value gives k="v".
                builder.append(entry.getKey());
                builder.append("=");
                appendRpcValue(builder, entry.getValue());
                size++;
                if (size < map.size())
                {
                    builder.append(", ");
                }
            }
            builder.append("}");
        }

        private static void appendRpcParameters(StringBuilder builder, object[] args)
        {
            builder.append("(");
            // A null argument array still produces "()", the same as an empty one.
            if (args != null)
            {
                var size = 0;
                foreach (var obj in args)
                {
                    appendRpcValue(builder, obj);
                    size++;
                    if (size < args.Length)
                    {
                        builder.append(", ");
                    }
                }
            }
            builder.append(")");
        }

        private LoggingUtils()
        {
        }

        public static string rpcParametersToString(object[] parameters)
        {
            var builder = new StringBuilder();
            appendRpcParameters(builder, parameters);
            return builder.toString();
        }

        /// <summary>
        /// Names the request's target transport token as the destination; incomingRequestToString
        /// mirrors this with the source token, giving for example: Sending RPC request: add(1, 2)
        /// to &lt;token&gt;.
        /// </summary>
        public static string outgoingRequestToString(OutgoingRequest request)
        {
            var builder = new StringBuilder();
            builder.append("Sending ");
            builder.append("RPC request: ");
            builder.append(request.getRpcMethodName());
            appendRpcParameters(builder, request.getParameters());
            builder.append(" to ");
            builder.append(request.getTargetTransportToken());
            return builder.toString();
        }

        public static string incomingRequestToString(IncomingRequest request)
        {
            var builder = new StringBuilder();
            builder.append("Incoming RPC request: ");
            builder.append(request.getRpcMethodName());
            appendRpcParameters(builder, request.getParameters());
            builder.append(" from ");
            builder.append(request.getSourceTransportToken());
            return builder.toString();
        }

        /// <summary>
        /// The reply is read from the OutgoingRequest this side sent and is attributed to that
        /// request's target token; outgoingReturnValueToString does the reverse for an
        /// IncomingRequest.
        /// </summary>
        public static string incomingReturnValueToString(OutgoingRequest request)
        {
            var builder = new StringBuilder();
            builder.append("Incoming RPC return value: ");
            appendRpcValue(builder, request.getReturnValue());
            builder.append(" from ");
            builder.append(request.getTargetTransportToken());
            return builder.toString();
        }

        public static string outgoingReturnValueToString(IncomingRequest request)
        {
            var builder = new StringBuilder();
            builder.append("Sending RPC return value: ");
            appendRpcValue(builder, request.getReturnValue());
            builder.append(" to ");
            builder.append(request.getSourceTransportToken());
            return builder.toString();
        }
    }
}
