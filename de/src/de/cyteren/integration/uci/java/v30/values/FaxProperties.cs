/*
 * Defines a Java-style enum of six fax keys, each paired with a Class: String for id, state and
 * calledNumber, Date for timestamp and Integer for sentPages and totalPages. The static
 * constructor creates the constants in ordinal order and then snapshots them through createValues
 * into the private _values array. values() returns a clone of that array, and valueOf resolves
 * names through java.lang.Enum. The nested __Enum mirrors the ordinals, so it must be kept in step
 * with the constructor calls.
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
    [Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/FaxProperties;>;")]
    [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    [System.Serializable]
    public sealed class FaxProperties : Enum
    {
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxProperties _id;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxProperties _state;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxProperties _timestamp;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxProperties _calledNumber;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxProperties _sentPages;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxProperties _totalPages;

        /// <summary>
        /// Class passed at construction and returned by getType; it has no setter.
        /// </summary>
        [Signature("Ljava/lang/Class<*>;")]
        private Class type;

        /// <summary>
        /// Ordinal-ordered snapshot that values() copies rather than exposes.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
        private static FaxProperties[] _values;

        [SpecialName]
        public static void __clinit()
        {
        }

        [LineNumberTable(new byte[] { 159, 179, 106, 103 })]
        [Signature("(Ljava/lang/Class<*>;)V")]
        [MethodParameters(new Modifiers[] { Modifiers.Synthetic, Modifiers.Synthetic, 0 })]
        private FaxProperties(string name, int ordinal, Class type)
            : base(name, ordinal)
        {
            // The only assignment of type, so each constant's Class is fixed after class
            // initialization.
            this.type = type;
            System.GC.KeepAlive(this);
        }

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(16)]
        private static FaxProperties[] createValues()
        {
            // Length 6 equals the number of constants, and index equals ordinal; for example,
            // array[4] is sentPages.
            FaxProperties[] array = new FaxProperties[6];
            array[0] = _id;
            array[1] = _state;
            array[2] = _timestamp;
            array[3] = _calledNumber;
            array[4] = _sentPages;
            array[5] = _totalPages;
            return array;
        }

        [LineNumberTable(16)]
        public static FaxProperties[] values()
        {
            // The clone keeps writes by callers from reaching the shared _values array.
            return (FaxProperties[])_values.Clone();
        }

        [LineNumberTable(16)]
        [MethodParameters(new Modifiers[] { Modifiers.Mandated })]
        public static FaxProperties valueOf(string name)
        {
            // Exact-name lookup: valueOf("state") yields ordinal 1, and an unknown name makes
            // java.lang.Enum.valueOf throw IllegalArgumentException.
            return (FaxProperties)Enum.valueOf((Class)ClassLiteral<FaxProperties>.Value, name);
        }

        [Signature("()Ljava/lang/Class<*>;")]
        public Class getType()
        {
            return type;
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxProperties id
        {
            [HideFromJava]
            get { return _id; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxProperties state
        {
            [HideFromJava]
            get { return _state; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxProperties timestamp
        {
            [HideFromJava]
            get { return _timestamp; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxProperties calledNumber
        {
            [HideFromJava]
            get { return _calledNumber; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxProperties sentPages
        {
            [HideFromJava]
            get { return _sentPages; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxProperties totalPages
        {
            [HideFromJava]
            get { return _totalPages; }
        }

        [LineNumberTable(new byte[]
        {
            159, 160, 181, 181, 181, 181, 181, 245, 47
        })]
        static FaxProperties()
        {
            _id = new FaxProperties("id", 0, (Class)ClassLiteral<String>.Value);
            _state = new FaxProperties("state", 1, (Class)ClassLiteral<String>.Value);
            // timestamp is the only key recorded with Date.
            _timestamp = new FaxProperties("timestamp", 2, (Class)ClassLiteral<Date>.Value);
            _calledNumber = new FaxProperties("calledNumber", 3, (Class)ClassLiteral<String>.Value);
            // sentPages and totalPages both carry Integer.
            _sentPages = new FaxProperties("sentPages", 4, (Class)ClassLiteral<Integer>.Value);
            _totalPages = new FaxProperties("totalPages", 5, (Class)ClassLiteral<Integer>.Value);
            // Placed last so createValues sees all six constants instead of nulls.
            _values = createValues();
        }

        [System.Serializable]
        [HideFromJava]
        public enum __Enum : int
        {
            /// <summary>
            /// Each value must equal the ordinal given to the constant of the same name in the
            /// static constructor.
            /// </summary>
            id = 0,
            state = 1,
            timestamp = 2,
            calledNumber = 3,
            sentPages = 4,
            totalPages = 5
        }
    }
}
