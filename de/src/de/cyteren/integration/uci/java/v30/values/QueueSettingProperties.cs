/*
 * Declares exactly five keys, id, accountId, size, maxWaitingTime and name, as a Java-style enum
 * class on IKVM, where each key also carries a Java Class object for the value it names. The
 * static constructor builds each constant with its ordinal and value class, then gathers all five
 * into a private array in ordinal order. values() copies that array on every call and valueOf
 * resolves a key from its exact name. getType() returns the stored class: Integer for id,
 * accountId, size and maxWaitingTime, and String for name only.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.integration.uci.java.v30.values
{
    /// <summary>
    /// The attributes present the type to Java as a public final enum. Sealing it and making the
    /// constructor private limit the instances to the five built in the static constructor.
    /// </summary>
    [global::System.Serializable]
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/QueueSettingProperties;>;")]
    [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    public sealed class QueueSettingProperties : global::java.lang.Enum
    {
        /// <summary>
        /// Backing field for the id constant. It is assigned once in the static constructor and
        /// stays null before that runs.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties idValue;

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties accountIdValue;

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties sizeValue;

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties maxWaitingTimeValue;

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties nameValue;

        /// <summary>
        /// The value class attached to this constant. It is set once in the constructor and read
        /// only through getType(); the Class&lt;*&gt; signature lets it refer to any class.
        /// </summary>
        [global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
        private global::java.lang.Class type;

        /// <summary>
        /// The five constants in ordinal order, built by createValues and exposed only as copies
        /// through values().
        /// </summary>
        [global::IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
        private static global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties[] ENUM_VALUES;

        /// <summary>
        /// The method is empty, but calling it forces the static constructor to run, so afterwards
        /// every constant field is populated.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void ClassInitialize() { }

        /// <summary>
        /// A .NET mirror of the keys, hidden from Java. Default numbering gives id = 0 through name
        /// = 4, which matches each constant's ordinal, so (int)__Enum.maxWaitingTime equals
        /// maxWaitingTime.ordinal(), which is 3.
        /// </summary>
        [global::System.Serializable]
        [global::IKVM.Attributes.HideFromJava]
        public enum __Enum
        {
            id,

            accountId,

            size,

            maxWaitingTime,

            name,
        }

        /// <summary>
        /// Private constructor used only by the static constructor. The name and ordinal go to the
        /// base Enum, while valueType is kept on the instance. A null valueType would be stored as
        /// given, but every call shown passes a class literal.
        /// </summary>
        [global::IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)V")]
        [global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.Synthetic, default(global::IKVM.Attributes.Modifiers) })]
        [LineNumberTable(new byte[] { 159, 180, 106, 103 })]
        private QueueSettingProperties(string enumName, int ordinal, global::java.lang.Class valueType)
        : base(enumName, ordinal)
        {
            this.type = valueType;
            // Keeps the instance reachable until the constructor ends; it has no other effect.
            GC.KeepAlive(this);
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(14)]
        private static global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties[] createValues()
        {
            // The array order defines iteration order for values() and must follow the ordinals 0
            // to 4.
            return new global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties[] { idValue, accountIdValue, sizeValue, maxWaitingTimeValue, nameValue };
        }

        [LineNumberTable(14)]
        public static global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties[] values()
        {
            // Shallow copy: a new array each time holding the same shared instances, so callers
            // cannot alter ENUM_VALUES through the result.
            return (global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties[])global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties.ENUM_VALUES.Clone();
        }

        [global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { global::IKVM.Attributes.Modifiers.Mandated })]
        [LineNumberTable(14)]
        public static global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties valueOf(string enumName)
        {
            // Exact, case-sensitive lookup through Java's Enum.valueOf. "maxWaitingTime" returns
            // that constant, "maxwaitingtime" throws IllegalArgumentException, and null throws
            // NullPointerException.
            return (global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties)(object)global::java.lang.Enum.valueOf((global::java.lang.Class)(object)ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties>.Value, enumName);
        }

        /// <summary>
        /// Returns the class stored at construction. For example, size.getType() yields the Integer
        /// class and name.getType() yields the String class. The name differs from
        /// Object.getClass(), which would return QueueSettingProperties itself.
        /// </summary>
        [global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
        public global::java.lang.Class getType()
        {
            return this.type;
        }

        [LineNumberTable(new byte[] { 159, 160, 213, 213, 213, 213, 245, 44 })]
        static QueueSettingProperties()
        {
            // ClassLiteral<T>.Value supplies the java.lang.Class object for T. The first four keys
            // all receive the Integer class.
            global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties.idValue = new global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties("id", 0, (global::java.lang.Class)(object)ClassLiteral<global::java.lang.Integer>.Value);
            global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties.accountIdValue = new global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties("accountId", 1, (global::java.lang.Class)(object)ClassLiteral<global::java.lang.Integer>.Value);
            global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties.sizeValue = new global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties("size", 2, (global::java.lang.Class)(object)ClassLiteral<global::java.lang.Integer>.Value);
            global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties.maxWaitingTimeValue = new global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties("maxWaitingTime", 3, (global::java.lang.Class)(object)ClassLiteral<global::java.lang.Integer>.Value);
            // The only key whose value class is String.
            global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties.nameValue = new global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties("name", 4, (global::java.lang.Class)(object)ClassLiteral<global::java.lang.String>.Value);
            // Runs last so that createValues sees all five fields assigned. Moved earlier, the
            // array would contain nulls.
            global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties.ENUM_VALUES = global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties.createValues();
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties id
        {
            // Hidden from Java, which reads the field as the constant. .NET code gets the same
            // instance through this getter.
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties.idValue;
            }
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties accountId
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties.accountIdValue;
            }
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties size
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties.sizeValue;
            }
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties maxWaitingTime
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties.maxWaitingTimeValue;
            }
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties name
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.QueueSettingProperties.nameValue;
            }
        }
    }
}
