/*
 * Declares exactly two constants, VOICEMAIL with ordinal 0 and PHONENUMBER with ordinal 1, as a
 * Java-style enum class on IKVM. The static constructor creates both, then stores them in a
 * private array in ordinal order. values() returns a new copy of that array, and valueOf looks a
 * constant up by its exact upper-case name. .NET code reaches the two shared instances through
 * static properties, while Java sees ordinary enum constants.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.integration.uci.java.v30.values
{
    /// <summary>
    /// The attributes mark the class to Java as a public final enum. The private constructor means
    /// these two constants are the only instances.
    /// </summary>
    [global::System.Serializable]
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/RedirectSettingDestinationType;>;")]
    [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    public sealed class RedirectSettingDestinationType : global::java.lang.Enum
    {
        /// <summary>
        /// Backing field for VOICEMAIL, assigned once in the static constructor and null before it
        /// runs.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType VOICEMAILValue;

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType PHONENUMBERValue;

        /// <summary>
        /// Both constants in ordinal order; only copies of it leave the class.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
        private static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType[] ENUM_VALUES;

        /// <summary>
        /// Has an empty body. A call forces the static constructor to run, so both constants exist
        /// afterwards.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void ClassInitialize() { }

        /// <summary>
        /// A .NET mirror hidden from Java. VOICEMAIL = 0 and PHONENUMBER = 1 match the ordinals
        /// passed in the static constructor.
        /// </summary>
        [global::System.Serializable]
        [global::IKVM.Attributes.HideFromJava]
        public enum __Enum
        {
            VOICEMAIL,

            PHONENUMBER,
        }

        /// <summary>
        /// Private and called only from the static constructor. The base Enum keeps the name and
        /// ordinal returned by name() and ordinal().
        /// </summary>
        [global::IKVM.Attributes.Signature("()V")]
        [global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.Synthetic })]
        [LineNumberTable(15)]
        private RedirectSettingDestinationType(string enumName, int ordinal)
        : base(enumName, ordinal)
        {
            // Only keeps the instance reachable until here.
            GC.KeepAlive(this);
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(15)]
        private static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType[] createValues()
        {
            // The element order sets the order of values() and must match the ordinals.
            return new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType[] { VOICEMAILValue, PHONENUMBERValue };
        }

        [LineNumberTable(15)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType[] values()
        {
            // A shallow clone: a new two-element array per call holding the same two instances.
            return (global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType[])global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType.ENUM_VALUES.Clone();
        }

        [global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { global::IKVM.Attributes.Modifiers.Mandated })]
        [LineNumberTable(15)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType valueOf(string name)
        {
            // Case-sensitive: "PHONENUMBER" resolves, "PhoneNumber" throws
            // IllegalArgumentException, and null throws NullPointerException.
            return (global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType)(object)global::java.lang.Enum.valueOf((global::java.lang.Class)(object)ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType>.Value, name);
        }

        [LineNumberTable(new byte[] { 159, 159, 176, 240, 59 })]
        static RedirectSettingDestinationType()
        {
            // Ordinals follow declaration order, so VOICEMAIL.compareTo(PHONENUMBER) is negative.
            global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType.VOICEMAILValue = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType("VOICEMAIL", 0);
            global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType.PHONENUMBERValue = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType("PHONENUMBER", 1);
            // Must stay after both assignments, since createValues reads the two fields.
            global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType.ENUM_VALUES = global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType.createValues();
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType VOICEMAIL
        {
            // Hidden from Java. This getter and the Java-visible field give the same instance.
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType.VOICEMAILValue;
            }
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType PHONENUMBER
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType.PHONENUMBERValue;
            }
        }
    }
}
