/*
 * A Java-style enumeration of nine RPC value types, from Automatic at ordinal 0 to Array at
 * ordinal 8. The ordinals follow the declaration order and the order of allValues.
 */
using System;

namespace de.cyteren.com.rpc.annotation
{
    [Serializable]
    public sealed class RpcValueType : java.lang.Enum
    {
        public static readonly RpcValueType Automatic = new RpcValueType("Automatic", 0);
        public static readonly RpcValueType Integer = new RpcValueType("Integer", 1);
        public static readonly RpcValueType Boolean = new RpcValueType("Boolean", 2);
        public static readonly RpcValueType String = new RpcValueType("String", 3);
        public static readonly RpcValueType Double = new RpcValueType("Double", 4);
        public static readonly RpcValueType DateTime = new RpcValueType("DateTime", 5);
        public static readonly RpcValueType Base64 = new RpcValueType("Base64", 6);
        public static readonly RpcValueType Struct = new RpcValueType("Struct", 7);
        public static readonly RpcValueType Array = new RpcValueType("Array", 8);

        private static readonly RpcValueType[] allValues = new RpcValueType[] { Automatic, Integer, Boolean, String, Double, DateTime, Base64, Struct, Array };

        private RpcValueType(string name, int ordinal) : base(name, ordinal)
        {
        }

        /// <summary>
        /// Returns a clone, so a caller can reorder or overwrite its array without affecting later
        /// calls.
        /// </summary>
        public static RpcValueType[] values()
        {
            return (RpcValueType[])allValues.Clone();
        }

        /// <summary>
        /// Resolves a constant by its case-sensitive declared name: "Struct" yields Struct, while
        /// "struct" throws IllegalArgumentException.
        /// </summary>
        public static RpcValueType valueOf(string name)
        {
            return (RpcValueType)java.lang.Enum.valueOf(IKVM.Runtime.ClassLiteral<RpcValueType>.Value, name);
        }
    }
}
