/*
 * A Java-style enumeration of seven RPC logging levels, from NONE at ordinal 0 to FATAL at ordinal
 * 6. Each constant's ordinal equals its position in allValues.
 */
using System;

namespace de.cyteren.com.rpc.annotation
{
    [Serializable]
    public sealed class RpcLoggingLevel : java.lang.Enum
    {
        public static readonly RpcLoggingLevel NONE = new RpcLoggingLevel("NONE", 0);
        public static readonly RpcLoggingLevel TRACE = new RpcLoggingLevel("TRACE", 1);
        public static readonly RpcLoggingLevel DEBUG = new RpcLoggingLevel("DEBUG", 2);
        public static readonly RpcLoggingLevel INFO = new RpcLoggingLevel("INFO", 3);
        public static readonly RpcLoggingLevel WARN = new RpcLoggingLevel("WARN", 4);
        public static readonly RpcLoggingLevel ERROR = new RpcLoggingLevel("ERROR", 5);
        public static readonly RpcLoggingLevel FATAL = new RpcLoggingLevel("FATAL", 6);

        private static readonly RpcLoggingLevel[] allValues = new RpcLoggingLevel[] { NONE, TRACE, DEBUG, INFO, WARN, ERROR, FATAL };

        private RpcLoggingLevel(string name, int ordinal) : base(name, ordinal)
        {
        }

        /// <summary>
        /// Returns a fresh copy, so changes made by a caller never reach the shared array. The copy
        /// lists the constants in ordinal order.
        /// </summary>
        public static RpcLoggingLevel[] values()
        {
            return (RpcLoggingLevel[])allValues.Clone();
        }

        /// <summary>
        /// Looks up a constant by its exact declared name through Java's Enum.valueOf. For example,
        /// "WARN" returns WARN, and a name that matches no constant throws
        /// IllegalArgumentException.
        /// </summary>
        public static RpcLoggingLevel valueOf(string name)
        {
            return (RpcLoggingLevel)java.lang.Enum.valueOf(IKVM.Runtime.ClassLiteral<RpcLoggingLevel>.Value, name);
        }
    }
}
