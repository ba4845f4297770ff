/*
 * Defines a Java-style enum with a single constant, faxListEntry, which pairs its name with the
 * Class of java.util.Map. The static constructor creates the constant first and then fills the
 * private _values array. values() hands that array out only as a copy, and valueOf resolves a name
 * through java.lang.Enum. The nested __Enum repeats the ordinal as a plain integer for .NET code.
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
    [Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/FaxListEntryMovedDataProperties;>;")]
    [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    [System.Serializable]
    public sealed class FaxListEntryMovedDataProperties : Enum
    {
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static FaxListEntryMovedDataProperties _faxListEntry;

        [Signature("Ljava/lang/Class<*>;")]
        private Class type;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
        private static FaxListEntryMovedDataProperties[] _values;

        [SpecialName]
        public static void __clinit()
        {
        }

        [Signature("(Ljava/lang/Class<*>;)V")]
        [LineNumberTable(new byte[] { 159, 169, 106, 103 })]
        [MethodParameters(new Modifiers[] { Modifiers.Synthetic, Modifiers.Synthetic, 0 })]
        private FaxListEntryMovedDataProperties(string name, int ordinal, Class type)
            : base(name, ordinal)
        {
            this.type = type;
            System.GC.KeepAlive(this);
        }

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(15)]
        private static FaxListEntryMovedDataProperties[] createValues()
        {
            // Size 1 matches the single constant; adding a constant means growing this array and
            // assigning the new constant at its ordinal.
            FaxListEntryMovedDataProperties[] array = new FaxListEntryMovedDataProperties[1];
            array[0] = _faxListEntry;
            return array;
        }

        [LineNumberTable(15)]
        public static FaxListEntryMovedDataProperties[] values()
        {
            // Returns a clone, so writing into the result leaves _values and later calls
            // unaffected.
            return (FaxListEntryMovedDataProperties[])_values.Clone();
        }

        [LineNumberTable(15)]
        [MethodParameters(new Modifiers[] { Modifiers.Mandated })]
        public static FaxListEntryMovedDataProperties valueOf(string name)
        {
            // Matching is exact and case-sensitive: "faxListEntry" succeeds, while "FaxListEntry"
            // makes java.lang.Enum.valueOf throw IllegalArgumentException.
            return (FaxListEntryMovedDataProperties)Enum.valueOf((Class)ClassLiteral<FaxListEntryMovedDataProperties>.Value, name);
        }

        [Signature("()Ljava/lang/Class<*>;")]
        public Class getType()
        {
            return type;
        }

        [LineNumberTable(new byte[] { 159, 163, 245, 58 })]
        static FaxListEntryMovedDataProperties()
        {
            _faxListEntry = new FaxListEntryMovedDataProperties("faxListEntry", 0, (Class)ClassLiteral<Map>.Value);
            // Must follow the constant's creation; run earlier, the array would hold null at index
            // 0.
            _values = createValues();
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static FaxListEntryMovedDataProperties faxListEntry
        {
            [HideFromJava]
            get { return _faxListEntry; }
        }

        [System.Serializable]
        [HideFromJava]
        public enum __Enum : int
        {
            /// <summary>
            /// Must stay equal to the ordinal (0) passed to the constructor for faxListEntry.
            /// </summary>
            faxListEntry = 0
        }
    }
}
