/*
 * Declares exactly three constants, ALWAYS, BUSY and TIMEOUT, with ordinals 0, 1 and 2, as a
 * Java-style enum class on IKVM. The static constructor creates them in that order and then stores
 * them in a private array. values() returns a new copy of the array and valueOf maps an exact
 * upper-case name to its constant. .NET code reads the constants through static properties, while
 * Java sees them as ordinary enum constants.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.integration.uci.java.v30.values
{
    /// <summary>
    /// The attributes present a public final enum to Java. With a private constructor, these three
    /// constants are the only instances.
    /// </summary>
    [global::System.Serializable]
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/RedirectSettingType;>;")]
    [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    public sealed class RedirectSettingType : global::java.lang.Enum
    {
        /// <summary>
        /// Backing field for ALWAYS, set once in the static constructor and null before it runs.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType ALWAYSValue;

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType BUSYValue;

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType TIMEOUTValue;

        /// <summary>
        /// The three constants in ordinal order; only copies of it are handed out.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
        private static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType[] ENUM_VALUES;

        /// <summary>
        /// Has an empty body. Calling it makes the runtime run the static constructor first, so all
        /// three constants are set.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void ClassInitialize() { }

        /// <summary>
        /// A .NET mirror hidden from Java. ALWAYS = 0, BUSY = 1 and TIMEOUT = 2 match the ordinals,
        /// so the integer value of any member equals the matching constant's ordinal().
        /// </summary>
        [global::System.Serializable]
        [global::IKVM.Attributes.HideFromJava]
        public enum __Enum
        {
            ALWAYS,

            BUSY,

            TIMEOUT,
        }

        /// <summary>
        /// Private and used only by the static constructor. The base Enum stores the name and
        /// ordinal used by name(), ordinal() and compareTo().
        /// </summary>
        [global::IKVM.Attributes.Signature("()V")]
        [global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.Synthetic })]
        [LineNumberTable(15)]
        private RedirectSettingType(string enumName, int ordinal)
        : base(enumName, ordinal)
        {
            // Only keeps the instance reachable until here.
            GC.KeepAlive(this);
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(15)]
        private static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType[] createValues()
        {
            // The array order must match the ordinals, because values() reports constants in this
            // order.
            return new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType[] { ALWAYSValue, BUSYValue, TIMEOUTValue };
        }

        [LineNumberTable(15)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType[] values()
        {
            // A shallow clone: a new three-element array per call holding the same instances, so
            // callers cannot reorder the shared array.
            return (global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType[])global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType.ENUM_VALUES.Clone();
        }

        [global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { global::IKVM.Attributes.Modifiers.Mandated })]
        [LineNumberTable(15)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType valueOf(string name)
        {
            // Exact, case-sensitive match. "BUSY" resolves, "busy" throws
            // IllegalArgumentException, and null throws NullPointerException.
            return (global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType)(object)global::java.lang.Enum.valueOf((global::java.lang.Class)(object)ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType>.Value, name);
        }

        [LineNumberTable(new byte[] { 159, 159, 176, 240, 70, 240, 53 })]
        static RedirectSettingType()
        {
            // Ordinals follow declaration order, so compareTo ranks ALWAYS before BUSY and BUSY
            // before TIMEOUT.
            global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType.ALWAYSValue = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType("ALWAYS", 0);
            global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType.BUSYValue = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType("BUSY", 1);
            global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType.TIMEOUTValue = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType("TIMEOUT", 2);
            // Must stay last, because createValues reads all three fields.
            global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType.ENUM_VALUES = global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType.createValues();
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType ALWAYS
        {
            // Hidden from Java. This getter and the Java-visible field return the same instance.
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType.ALWAYSValue;
            }
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType BUSY
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType.BUSYValue;
            }
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType TIMEOUT
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType.TIMEOUTValue;
            }
        }
    }
}
