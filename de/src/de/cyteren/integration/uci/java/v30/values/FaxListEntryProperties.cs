/*
 * Defines a Java-style enum of nine fax list entry keys, each carrying a default OrderDirection
 * and the Class of its value. The static constructor creates the constants in ordinal order and
 * only then calls createValues, which copies them into the private _values array in the same
 * order. values() returns a clone of that array, and valueOf looks a name up through
 * java.lang.Enum. The HideFromJava properties expose each constant to .NET callers, and the nested
 * __Enum repeats the ordinals as plain integers. The constructor calls, createValues and __Enum
 * must therefore agree whenever a constant is added or reordered.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.util;
using de.cyteren.integration.uci.java.v30.values;

namespace de.cyteren.integration.uci.java.v30.values
{
    [Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/FaxListEntryProperties;>;")]
    [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    [System.Serializable]
    public sealed class FaxListEntryProperties : Enum
    {
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxListEntryProperties _id;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxListEntryProperties _calledNumber;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxListEntryProperties _callerNumber;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxListEntryProperties _callDescription;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxListEntryProperties _folder;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxListEntryProperties _receptionTime;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxListEntryProperties _partial;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxListEntryProperties _groupId;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxListEntryProperties _callerJabberId;

        /// <summary>
        /// Sort direction reported by getDefaultOrderDirection; receptionTime is the only constant
        /// set to DESCENDING, and all others use ASCENDING.
        /// </summary>
        private OrderDirection defaultOrderDirection;

        [Signature("Ljava/lang/Class<*>;")]
        private Class type;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
        private static FaxListEntryProperties[] _values;

        [SpecialName]
        public static void __clinit()
        {
        }

        [Signature("(Lde/cyteren/integration/uci/java/v30/values/OrderDirection;Ljava/lang/Class<*>;)V")]
        [LineNumberTable(new byte[] { 19, 106, 103, 104 })]
        [MethodParameters(new Modifiers[] { Modifiers.Synthetic, Modifiers.Synthetic, 0, 0 })]
        private FaxListEntryProperties(string name, int ordinal, OrderDirection defaultOrderDirection, Class type)
            : base(name, ordinal)
        {
            // Both fields are assigned only here and have no setters, so each constant's data is
            // fixed once the static constructor finishes.
            this.defaultOrderDirection = defaultOrderDirection;
            this.type = type;
            System.GC.KeepAlive(this);
        }

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(21)]
        private static FaxListEntryProperties[] createValues()
        {
            // Length 9 equals the number of constants, and each index equals that constant's
            // ordinal; for example, array[5] is receptionTime with ordinal 5.
            FaxListEntryProperties[] array = new FaxListEntryProperties[9];
            array[0] = _id;
            array[1] = _calledNumber;
            array[2] = _callerNumber;
            array[3] = _callDescription;
            array[4] = _folder;
            array[5] = _receptionTime;
            array[6] = _partial;
            array[7] = _groupId;
            array[8] = _callerJabberId;
            return array;
        }

        [LineNumberTable(21)]
        public static FaxListEntryProperties[] values()
        {
            // Hands out a copy; writing into it leaves _values and later calls unaffected.
            return (FaxListEntryProperties[])_values.Clone();
        }

        [LineNumberTable(21)]
        [MethodParameters(new Modifiers[] { Modifiers.Mandated })]
        public static FaxListEntryProperties valueOf(string name)
        {
            // Resolves by exact name, so valueOf("groupId") yields the constant with ordinal 7; an
            // unknown name makes java.lang.Enum.valueOf throw IllegalArgumentException.
            return (FaxListEntryProperties)Enum.valueOf((Class)ClassLiteral<FaxListEntryProperties>.Value, name);
        }

        public OrderDirection getDefaultOrderDirection()
        {
            // Yields DESCENDING for receptionTime and ASCENDING for the other eight constants.
            return defaultOrderDirection;
        }

        [Signature("()Ljava/lang/Class<*>;")]
        public Class getType()
        {
            return type;
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxListEntryProperties id
        {
            [HideFromJava]
            get { return _id; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxListEntryProperties calledNumber
        {
            [HideFromJava]
            get { return _calledNumber; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxListEntryProperties callerNumber
        {
            [HideFromJava]
            get { return _callerNumber; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxListEntryProperties callDescription
        {
            [HideFromJava]
            get { return _callDescription; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxListEntryProperties folder
        {
            [HideFromJava]
            get { return _folder; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxListEntryProperties receptionTime
        {
            [HideFromJava]
            get { return _receptionTime; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxListEntryProperties @partial
        {
            [HideFromJava]
            get { return _partial; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxListEntryProperties groupId
        {
            [HideFromJava]
            get { return _groupId; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxListEntryProperties callerJabberId
        {
            [HideFromJava]
            get { return _callerJabberId; }
        }

        [LineNumberTable(new byte[]
        {
            159, 170, 186, 186, 186, 250, 70, 250, 70, 186,
            250, 70, 250, 69, 250, 22
        })]
        static FaxListEntryProperties()
        {
            // Ordinals 0 to 8 are passed in this order and must match the positions in
            // createValues and the numbers in __Enum.
            _id = new FaxListEntryProperties("id", 0, OrderDirection.ASCENDING, (Class)ClassLiteral<String>.Value);
            _calledNumber = new FaxListEntryProperties("calledNumber", 1, OrderDirection.ASCENDING, (Class)ClassLiteral<String>.Value);
            _callerNumber = new FaxListEntryProperties("callerNumber", 2, OrderDirection.ASCENDING, (Class)ClassLiteral<String>.Value);
            _callDescription = new FaxListEntryProperties("callDescription", 3, OrderDirection.ASCENDING, (Class)ClassLiteral<String>.Value);
            _folder = new FaxListEntryProperties("folder", 4, OrderDirection.ASCENDING, (Class)ClassLiteral<String>.Value);
            // receptionTime differs from its neighbours, with Date as its type and DESCENDING as
            // its default direction.
            _receptionTime = new FaxListEntryProperties("receptionTime", 5, OrderDirection.DESCENDING, (Class)ClassLiteral<Date>.Value);
            // partial is the only key recorded with Boolean as its Class.
            _partial = new FaxListEntryProperties("partial", 6, OrderDirection.ASCENDING, (Class)ClassLiteral<Boolean>.Value);
            _groupId = new FaxListEntryProperties("groupId", 7, OrderDirection.ASCENDING, (Class)ClassLiteral<String>.Value);
            _callerJabberId = new FaxListEntryProperties("callerJabberId", 8, OrderDirection.ASCENDING, (Class)ClassLiteral<String>.Value);
            // Runs last because createValues reads all nine fields; called earlier, it would copy
            // nulls into _values.
            _values = createValues();
        }

        [System.Serializable]
        [HideFromJava]
        public enum __Enum : int
        {
            id = 0,
            calledNumber = 1,
            callerNumber = 2,
            callDescription = 3,
            folder = 4,
            receptionTime = 5,
            /// <summary>
            /// Each value here must equal the ordinal of the constant of the same name in the
            /// static constructor.
            /// </summary>
            @partial = 6,
            groupId = 7,
            callerJabberId = 8
        }
    }
}
