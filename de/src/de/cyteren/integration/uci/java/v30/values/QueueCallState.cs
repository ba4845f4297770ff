/*
 * Defines exactly four shared constants, waiting, ringing, connected and exited, as a Java-style
 * enum class on IKVM, so Java code sees a java.lang.Enum subclass while .NET code reads the
 * constants through static properties. The static constructor creates one instance per constant
 * with ordinals 0 to 3, then copies them in that order into a private array. values() hands out a
 * fresh copy of that array and valueOf finds a constant by its exact name. No other instances can
 * be made, so constants can be compared by reference.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.integration.uci.java.v30.values
{
    /// <summary>
    /// The Signature and Modifiers attributes describe the class to the Java side as a public final
    /// enum extending Enum of itself. The C# sealed keyword and the private constructor keep the
    /// set fixed at the four constants built below.
    /// </summary>
    [global::System.Serializable]
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/QueueCallState;>;")]
    [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    public sealed class QueueCallState : global::java.lang.Enum
    {
        /// <summary>
        /// Backing field for the waiting constant. It is internal to .NET code but flagged public
        /// static final for Java. It is assigned once, in the static constructor, and is null until
        /// that constructor has run.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.QueueCallState waitingValue;

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.QueueCallState ringingValue;

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.QueueCallState connectedValue;

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.QueueCallState exitedValue;

        /// <summary>
        /// Holds the four constants in ordinal order. It is filled once by createValues and is
        /// never returned directly; values() returns clones of it.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
        private static global::de.cyteren.integration.uci.java.v30.values.QueueCallState[] ENUM_VALUES;

        /// <summary>
        /// The body is empty. Calling it still makes the runtime run the static constructor first,
        /// so a call guarantees that the constant fields and ENUM_VALUES are set.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void ClassInitialize() { }

        /// <summary>
        /// Plain .NET enum mirroring the constants in the same order. Default numbering gives
        /// waiting = 0 up to exited = 3, the same ordinals the static constructor passes in, so
        /// (int)__Enum.connected and connected.ordinal() are both 2. HideFromJava keeps it out of
        /// the Java view.
        /// </summary>
        [global::System.Serializable]
        [global::IKVM.Attributes.HideFromJava]
        public enum __Enum
        {
            waiting,

            ringing,

            connected,

            exited,
        }

        /// <summary>
        /// Private, so only the static constructor creates instances. The base Enum constructor
        /// stores the name and ordinal that name(), ordinal(), toString() and compareTo() later
        /// return or use.
        /// </summary>
        [global::IKVM.Attributes.Signature("()V")]
        [global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.Synthetic })]
        [LineNumberTable(9)]
        private QueueCallState(string enumName, int ordinal)
        : base(enumName, ordinal)
        {
            // Only keeps this instance reachable up to this point; it changes no state.
            GC.KeepAlive(this);
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(9)]
        private static global::de.cyteren.integration.uci.java.v30.values.QueueCallState[] createValues()
        {
            // The element order here fixes the order of values() and must match the ordinals given
            // in the static constructor.
            return new global::de.cyteren.integration.uci.java.v30.values.QueueCallState[] { waitingValue, ringingValue, connectedValue, exitedValue };
        }

        [LineNumberTable(9)]
        public static global::de.cyteren.integration.uci.java.v30.values.QueueCallState[] values()
        {
            // Array.Clone is shallow. Each call gets a new array holding the same four instances,
            // so writing into the returned array never changes what later calls see.
            return (global::de.cyteren.integration.uci.java.v30.values.QueueCallState[])global::de.cyteren.integration.uci.java.v30.values.QueueCallState.ENUM_VALUES.Clone();
        }

        [global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { global::IKVM.Attributes.Modifiers.Mandated })]
        [LineNumberTable(9)]
        public static global::de.cyteren.integration.uci.java.v30.values.QueueCallState valueOf(string name)
        {
            // Java's Enum.valueOf matches the constant name exactly and is case-sensitive.
            // "ringing" returns ringing, "Ringing" throws IllegalArgumentException, and a null
            // name throws NullPointerException.
            return (global::de.cyteren.integration.uci.java.v30.values.QueueCallState)(object)global::java.lang.Enum.valueOf((global::java.lang.Class)(object)ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.QueueCallState>.Value, name);
        }

        [LineNumberTable(new byte[] { 159, 155, 208, 208, 208, 240, 48 })]
        static QueueCallState()
        {
            // Constants are created in declaration order with ordinals 0, 1, 2 and 3, so compareTo
            // ranks waiting lowest and exited highest.
            global::de.cyteren.integration.uci.java.v30.values.QueueCallState.waitingValue = new global::de.cyteren.integration.uci.java.v30.values.QueueCallState("waiting", 0);
            global::de.cyteren.integration.uci.java.v30.values.QueueCallState.ringingValue = new global::de.cyteren.integration.uci.java.v30.values.QueueCallState("ringing", 1);
            global::de.cyteren.integration.uci.java.v30.values.QueueCallState.connectedValue = new global::de.cyteren.integration.uci.java.v30.values.QueueCallState("connected", 2);
            global::de.cyteren.integration.uci.java.v30.values.QueueCallState.exitedValue = new global::de.cyteren.integration.uci.java.v30.values.QueueCallState("exited", 3);
            // Must come last because createValues reads the four fields. Run any earlier, the
            // array would hold nulls for every constant not yet assigned.
            global::de.cyteren.integration.uci.java.v30.values.QueueCallState.ENUM_VALUES = global::de.cyteren.integration.uci.java.v30.values.QueueCallState.createValues();
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.QueueCallState waiting
        {
            // Hidden from Java, where the field itself appears as the static final constant. .NET
            // callers use this getter, and both routes yield the same instance.
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.QueueCallState.waitingValue;
            }
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.QueueCallState ringing
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.QueueCallState.ringingValue;
            }
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.QueueCallState connected
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.QueueCallState.connectedValue;
            }
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.QueueCallState exited
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.QueueCallState.exitedValue;
            }
        }
    }
}
