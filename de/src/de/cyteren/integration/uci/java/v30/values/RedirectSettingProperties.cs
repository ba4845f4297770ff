/*
 * Declares exactly eleven property keys as a Java-style enum class on IKVM. Each constant carries
 * two extra values: a default OrderDirection and a Java Class object for the value the key names.
 * The static constructor builds all eleven in declaration order with ordinals 0 to 10, passing
 * OrderDirection.ASCENDING to every one, and then collects them into a private array. values()
 * returns a copy of that array and valueOf resolves an exact name. getDefaultOrderDirection() and
 * getType() expose the two stored fields. The value classes are String for eight keys, Boolean for
 * enabled, Integer for timeout and java.util.List for mailboxes.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.integration.uci.java.v30.values
{
    /// <summary>
    /// The attributes describe a public final enum to Java. The private constructor limits the
    /// instances to the eleven built in the static constructor.
    /// </summary>
    [global::System.Serializable]
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/RedirectSettingProperties;>;")]
    [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    public sealed class RedirectSettingProperties : global::java.lang.Enum
    {
        /// <summary>
        /// Backing field for the key named type. Its own getType() returns the String class; the
        /// key's name is unrelated to that method.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties typeValue;

        /// <summary>
        /// Backing field for calledNumber. Like every field here, it is assigned only in the static
        /// constructor and is null before that.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties calledNumberValue;

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties distinctCalledNumberValue;

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties groupIdValue;

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties enabledValue;

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties destinationTypeValue;

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties destinationValue;

        /// <summary>
        /// Backing field for mailboxes, whose recorded value class is the raw java.util.List, so no
        /// element type is stored.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties mailboxesValue;

        /// <summary>
        /// Backing field for timeout, the only key whose value class is Integer.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties timeoutValue;

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties lastDestinationMailboxValue;

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties lastDestinationNumberValue;

        /// <summary>
        /// Default sort direction for this key, set once in the constructor. Every constant
        /// currently receives ASCENDING, so changing one key's default means editing its line in
        /// the static constructor.
        /// </summary>
        private global::de.cyteren.integration.uci.java.v30.values.OrderDirection defaultOrderDirection;

        /// <summary>
        /// The value class for this key, set once in the constructor and returned by getType().
        /// </summary>
        [global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
        private global::java.lang.Class clazz;

        /// <summary>
        /// All eleven constants in ordinal order. It is built by createValues and exposed only as
        /// copies.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
        private static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties[] ENUM_VALUES;

        /// <summary>
        /// Has an empty body, but calling it forces the static constructor, so all eleven fields
        /// and ENUM_VALUES are set afterwards.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void ClassInitialize() { }

        /// <summary>
        /// A .NET mirror hidden from Java. Default numbering runs from type = 0 to
        /// lastDestinationNumber = 10, the same as the ordinals, so (int)__Enum.timeout and
        /// timeout.ordinal() are both 8.
        /// </summary>
        [global::System.Serializable]
        [global::IKVM.Attributes.HideFromJava]
        public enum __Enum
        {
            type,

            calledNumber,

            distinctCalledNumber,

            groupId,

            enabled,

            destinationType,

            destination,

            mailboxes,

            timeout,

            lastDestinationMailbox,

            lastDestinationNumber,
        }

        /// <summary>
        /// Private constructor used only by the static constructor. Name and ordinal go to the base
        /// Enum, and the direction and value class are stored on the instance. The argument order
        /// is direction first, then class; because the two types differ, swapped arguments would
        /// not compile. Null arguments would be stored as given.
        /// </summary>
        [global::IKVM.Attributes.Signature("(Lde/cyteren/integration/uci/java/v30/values/OrderDirection;Ljava/lang/Class<*>;)V")]
        [global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.Synthetic, default(global::IKVM.Attributes.Modifiers), default(global::IKVM.Attributes.Modifiers) })]
        [LineNumberTable(new byte[] { 47, 106, 103, 104 })]
        private RedirectSettingProperties(string enumName, int ordinal, global::de.cyteren.integration.uci.java.v30.values.OrderDirection orderDirection, global::java.lang.Class valueType)
        : base(enumName, ordinal)
        {
            this.defaultOrderDirection = orderDirection;
            this.clazz = valueType;
            // Only keeps the instance reachable until the constructor finishes.
            GC.KeepAlive(this);
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(20)]
        private static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties[] createValues()
        {
            // The array positions must equal the ordinals. For example, timeout sits at index 8
            // and lastDestinationNumber at index 10, and values() returns them in this order.
            return new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties[] { typeValue, calledNumberValue, distinctCalledNumberValue, groupIdValue, enabledValue, destinationTypeValue, destinationValue, mailboxesValue, timeoutValue, lastDestinationMailboxValue, lastDestinationNumberValue };
        }

        [LineNumberTable(20)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties[] values()
        {
            // A shallow clone: each call gets a fresh eleven-element array of the shared
            // instances, and edits to it do not reach ENUM_VALUES.
            return (global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties[])global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.ENUM_VALUES.Clone();
        }

        [global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { global::IKVM.Attributes.Modifiers.Mandated })]
        [LineNumberTable(20)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties valueOf(string name)
        {
            // Exact, case-sensitive lookup. "distinctCalledNumber" resolves,
            // "distinctcallednumber" throws IllegalArgumentException, and null throws
            // NullPointerException.
            return (global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties)(object)global::java.lang.Enum.valueOf((global::java.lang.Class)(object)ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties>.Value, name);
        }

        /// <summary>
        /// Returns the direction stored at construction, which is ASCENDING for each of the eleven
        /// constants.
        /// </summary>
        public global::de.cyteren.integration.uci.java.v30.values.OrderDirection getDefaultOrderDirection()
        {
            return this.defaultOrderDirection;
        }

        /// <summary>
        /// Returns the stored value class: the Boolean class for enabled, Integer for timeout, List
        /// for mailboxes, and String for the rest. It does not replace Object.getClass(), which
        /// still returns RedirectSettingProperties.
        /// </summary>
        [global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
        public global::java.lang.Class getType()
        {
            return this.clazz;
        }

        [LineNumberTable(new byte[] { 159, 168, 250, 70, 250, 78, 186, 186, 250, 70, 250, 72, 250, 71, 250, 70, 250, 70, 251, 70, 251, 159, 185 })]
        static RedirectSettingProperties()
        {
            // Reads OrderDirection.ASCENDING, so initializing this class also touches
            // OrderDirection. Ordinals rise by one per line in declaration order.
            global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.typeValue = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("type", 0, global::de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, (global::java.lang.Class)(object)ClassLiteral<global::java.lang.String>.Value);
            global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.calledNumberValue = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("calledNumber", 1, global::de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, (global::java.lang.Class)(object)ClassLiteral<global::java.lang.String>.Value);
            global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.distinctCalledNumberValue = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("distinctCalledNumber", 2, global::de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, (global::java.lang.Class)(object)ClassLiteral<global::java.lang.String>.Value);
            // groupId is recorded with the String class.
            global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.groupIdValue = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("groupId", 3, global::de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, (global::java.lang.Class)(object)ClassLiteral<global::java.lang.String>.Value);
            // enabled is the only key recorded with the Boolean class.
            global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.enabledValue = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("enabled", 4, global::de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, (global::java.lang.Class)(object)ClassLiteral<global::java.lang.Boolean>.Value);
            // destinationType is recorded with the String class, so getType() describes its value
            // as text rather than as a RedirectSettingDestinationType constant.
            global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.destinationTypeValue = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("destinationType", 5, global::de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, (global::java.lang.Class)(object)ClassLiteral<global::java.lang.String>.Value);
            global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.destinationValue = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("destination", 6, global::de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, (global::java.lang.Class)(object)ClassLiteral<global::java.lang.String>.Value);
            // The raw List class literal is used because a class literal carries no type
            // arguments.
            global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.mailboxesValue = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("mailboxes", 7, global::de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, (global::java.lang.Class)(object)ClassLiteral<global::java.util.List>.Value);
            global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.timeoutValue = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("timeout", 8, global::de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, (global::java.lang.Class)(object)ClassLiteral<global::java.lang.Integer>.Value);
            global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.lastDestinationMailboxValue = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("lastDestinationMailbox", 9, global::de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, (global::java.lang.Class)(object)ClassLiteral<global::java.lang.String>.Value);
            global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.lastDestinationNumberValue = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("lastDestinationNumber", 10, global::de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, (global::java.lang.Class)(object)ClassLiteral<global::java.lang.String>.Value);
            // Must run after all eleven assignments, because createValues reads every field. Any
            // key assigned later would appear as null in values().
            global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.ENUM_VALUES = global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.createValues();
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties type
        {
            // Hidden from Java, which sees the field as the constant. .NET callers get the same
            // instance through this getter.
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.typeValue;
            }
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties calledNumber
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.calledNumberValue;
            }
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties distinctCalledNumber
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.distinctCalledNumberValue;
            }
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties groupId
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.groupIdValue;
            }
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties enabled
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.enabledValue;
            }
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties destinationType
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.destinationTypeValue;
            }
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties destination
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.destinationValue;
            }
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties mailboxes
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.mailboxesValue;
            }
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties timeout
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.timeoutValue;
            }
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties lastDestinationMailbox
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.lastDestinationMailboxValue;
            }
        }

        [global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties lastDestinationNumber
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.lastDestinationNumberValue;
            }
        }
    }
}
