/*
 * Defines a Java-style enum of ten fax list keys, each paired with the Class of its value. The two
 * reception bounds use Date, the restriction and order keys use String, the three count keys use
 * Integer and entries uses List. The static constructor builds the constants in ordinal order and
 * then has createValues copy them into the private _values array. values() returns a clone of that
 * array, and valueOf resolves a name through java.lang.Enum. The HideFromJava properties give .NET
 * callers each constant, and the nested __Enum repeats the ordinals, so all three places must
 * change together when a key is added or moved.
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
    [Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/FaxListProperties;>;")]
    [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    [System.Serializable]
    public sealed class FaxListProperties : Enum
    {
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxListProperties _receivedBefore;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxListProperties _receivedAfter;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxListProperties _folderRestriction;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxListProperties _groupRestriction;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxListProperties _orderProperty;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxListProperties _orderDirection;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxListProperties _countOffset;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxListProperties _countLimit;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxListProperties _totalCount;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxListProperties _entries;

        [Signature("Ljava/lang/Class<*>;")]
        private Class type;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
        private static FaxListProperties[] _values;

        [SpecialName]
        public static void __clinit()
        {
        }

        [LineNumberTable(new byte[] { 29, 106, 103 })]
        [MethodParameters(new Modifiers[] { Modifiers.Synthetic, Modifiers.Synthetic, 0 })]
        [Signature("(Ljava/lang/Class<*>;)V")]
        private FaxListProperties(string name, int ordinal, Class type)
            : base(name, ordinal)
        {
            // Assigned only here, with no setter, so a constant's Class stays fixed after class
            // initialization.
            this.type = type;
            System.GC.KeepAlive(this);
        }

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(21)]
        private static FaxListProperties[] createValues()
        {
            // Length 10 equals the number of constants, and each index equals that constant's
            // ordinal; for example, array[9] is entries.
            FaxListProperties[] array = new FaxListProperties[10];
            array[0] = _receivedBefore;
            array[1] = _receivedAfter;
            array[2] = _folderRestriction;
            array[3] = _groupRestriction;
            array[4] = _orderProperty;
            array[5] = _orderDirection;
            array[6] = _countOffset;
            array[7] = _countLimit;
            array[8] = _totalCount;
            array[9] = _entries;
            return array;
        }

        [LineNumberTable(21)]
        public static FaxListProperties[] values()
        {
            // Returns a clone, so callers may sort or overwrite the result without affecting
            // _values.
            return (FaxListProperties[])_values.Clone();
        }

        [LineNumberTable(21)]
        [MethodParameters(new Modifiers[] { Modifiers.Mandated })]
        public static FaxListProperties valueOf(string name)
        {
            // Matching is exact and case-sensitive: valueOf("countLimit") yields ordinal 7, while
            // "countlimit" makes java.lang.Enum.valueOf throw IllegalArgumentException.
            return (FaxListProperties)Enum.valueOf((Class)ClassLiteral<FaxListProperties>.Value, name);
        }

        [Signature("()Ljava/lang/Class<*>;")]
        public Class getType()
        {
            return type;
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxListProperties receivedBefore
        {
            [HideFromJava]
            get { return _receivedBefore; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxListProperties receivedAfter
        {
            [HideFromJava]
            get { return _receivedAfter; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxListProperties folderRestriction
        {
            [HideFromJava]
            get { return _folderRestriction; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxListProperties groupRestriction
        {
            [HideFromJava]
            get { return _groupRestriction; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxListProperties orderProperty
        {
            [HideFromJava]
            get { return _orderProperty; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxListProperties orderDirection
        {
            [HideFromJava]
            get { return _orderDirection; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxListProperties countOffset
        {
            [HideFromJava]
            get { return _countOffset; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxListProperties countLimit
        {
            [HideFromJava]
            get { return _countLimit; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxListProperties totalCount
        {
            [HideFromJava]
            get { return _totalCount; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxListProperties entries
        {
            [HideFromJava]
            get { return _entries; }
        }

        [LineNumberTable(new byte[]
        {
            159, 165, 181, 245, 70, 245, 71, 245, 70, 245,
            70, 245, 70, 245, 70, 245, 70, 245, 70, 246, 10
        })]
        static FaxListProperties()
        {
            // receivedBefore and receivedAfter both carry Date, taking ordinals 0 and 1.
            _receivedBefore = new FaxListProperties("receivedBefore", 0, (Class)ClassLiteral<Date>.Value);
            _receivedAfter = new FaxListProperties("receivedAfter", 1, (Class)ClassLiteral<Date>.Value);
            _folderRestriction = new FaxListProperties("folderRestriction", 2, (Class)ClassLiteral<String>.Value);
            _groupRestriction = new FaxListProperties("groupRestriction", 3, (Class)ClassLiteral<String>.Value);
            _orderProperty = new FaxListProperties("orderProperty", 4, (Class)ClassLiteral<String>.Value);
            // orderDirection is recorded with String as its Class, so getType() on it returns the
            // String class.
            _orderDirection = new FaxListProperties("orderDirection", 5, (Class)ClassLiteral<String>.Value);
            // countOffset, countLimit and totalCount share Integer as their Class, at ordinals 6
            // to 8.
            _countOffset = new FaxListProperties("countOffset", 6, (Class)ClassLiteral<Integer>.Value);
            _countLimit = new FaxListProperties("countLimit", 7, (Class)ClassLiteral<Integer>.Value);
            _totalCount = new FaxListProperties("totalCount", 8, (Class)ClassLiteral<Integer>.Value);
            // entries is the only key recorded with List, and it holds the highest ordinal, 9.
            _entries = new FaxListProperties("entries", 9, (Class)ClassLiteral<List>.Value);
            // Must run after all ten assignments above; otherwise createValues would copy null
            // fields into _values.
            _values = createValues();
        }

        [System.Serializable]
        [HideFromJava]
        public enum __Enum : int
        {
            /// <summary>
            /// These numbers must equal the ordinals used in the static constructor for the
            /// constants of the same name.
            /// </summary>
            receivedBefore = 0,
            receivedAfter = 1,
            folderRestriction = 2,
            groupRestriction = 3,
            orderProperty = 4,
            orderDirection = 5,
            countOffset = 6,
            countLimit = 7,
            totalCount = 8,
            entries = 9
        }
    }
}
