/*
 * Defines eleven Java-style enum constants naming the properties of a call list, each paired with
 * the java.lang.Class of the value it describes. The constants cover time bounds, restrictions,
 * ordering, paging counts and the entry list. The static constructor creates them in ordinal order
 * and then copies them into a private array, which values() clones. valueOf() resolves exact
 * names, getType() returns the paired class, and the nested __Enum mirrors the names in the same
 * order. Unlike CallListEntryProperties, these constants carry no default sort direction.
 */
namespace de.cyteren.integration.uci.java.v30.values {
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
    [global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/CallListProperties;>;")]
    [global::System.Serializable]
    public sealed class CallListProperties : global::java.lang.Enum {
        
        /// <summary>
        /// Ordinal 0, named "startBefore", with java.util.Date as its value type. It is assigned
        /// once in the static constructor and returned by the startBefore property.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListProperties startBeforeValue;
        
        /// <summary>
        /// Ordinal 1, named "startAfter". Like startBefore, its value type is java.util.Date; these
        /// two are the only Date-typed constants.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListProperties startAfterValue;
        
        /// <summary>
        /// Ordinal 2, named "directionRestriction", with a java.lang.String value type.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListProperties directionRestrictionValue;
        
        /// <summary>
        /// Ordinal 3, named "resultRestriction". Its recorded type is java.lang.String, not the
        /// CallListEntryResult enum class.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListProperties resultRestrictionValue;
        
        /// <summary>
        /// Ordinal 4, named "groupRestriction", with a java.lang.String value type.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListProperties groupRestrictionValue;
        
        /// <summary>
        /// Ordinal 5, named "orderProperty". Its recorded type is java.lang.String, not a property
        /// enum class.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListProperties orderPropertyValue;
        
        /// <summary>
        /// Ordinal 6, named "orderDirection". Its recorded type is java.lang.String, not the
        /// OrderDirection class.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListProperties orderDirectionValue;
        
        /// <summary>
        /// Ordinal 7, named "countOffset", with a java.lang.Integer value type.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListProperties countOffsetValue;
        
        /// <summary>
        /// Ordinal 8, named "countLimit", with a java.lang.Integer value type.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListProperties countLimitValue;
        
        /// <summary>
        /// Ordinal 9, named "totalCount", the third of the three Integer-typed constants.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListProperties totalCountValue;
        
        /// <summary>
        /// Ordinal 10, named "entries", the last constant. Its value type is java.util.List, the
        /// only List-typed constant, and values() therefore returns eleven elements.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListProperties entriesValue;
        
        /// <summary>
        /// Holds the class paired with the constant, typed as Class&lt;?&gt; in the Java signature.
        /// It is set only by the private constructor, and getType() returns it unchanged. Across
        /// the eleven constants the classes are Date (two), String (five), Integer (three) and List
        /// (one).
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Class<*>;")]
        private global::java.lang.Class type;
        
        /// <summary>
        /// Holds the eleven constants in ordinal order. It is assigned once, at the end of the
        /// static constructor, and only clones of it leave the class.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        private static de.cyteren.integration.uci.java.v30.values.CallListProperties[] allValues;
        
        /// <summary>
        /// Has an empty body. Because the class has a static constructor, calling this method first
        /// runs that constructor, which creates all eleven constants and allValues.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName()]
        public static void ensureInitialized() {
        }
        
        /// <summary>
        /// Private, so only the static constructor creates instances. name and ordinal go to the
        /// java.lang.Enum base for name(), ordinal() and comparison, and type is kept for
        /// getType(). The ordinal passed in must match the constant's index in createValues().
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/Class<*>;)V")]
        [global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] {
                global::IKVM.Attributes.Modifiers.Synthetic,
                global::IKVM.Attributes.Modifiers.Synthetic,
                0})]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
                36,
                106,
                103})]
        private CallListProperties(string name, int ordinal, global::java.lang.Class type) : 
                base(name, ordinal) {
            // Nothing else in the class assigns this field, so the class recorded here stays fixed
            // for the constant's lifetime.
            this.type = type;
            // Keeps this instance reachable until this point in the constructor. It has no other
            // effect and changes no state.
            global::System.GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Builds a new array of the eleven constant fields, where index i holds the constant with
        /// ordinal i; index 7, for example, holds countOffset. The static constructor calls it only
        /// after every field is set, because an earlier call would copy null entries into
        /// allValues.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
        [global::IKVM.Attributes.LineNumberTable(21)]
        private static de.cyteren.integration.uci.java.v30.values.CallListProperties[] createValues() {
            return new de.cyteren.integration.uci.java.v30.values.CallListProperties[] {
                    de.cyteren.integration.uci.java.v30.values.CallListProperties.startBeforeValue,
                    de.cyteren.integration.uci.java.v30.values.CallListProperties.startAfterValue,
                    de.cyteren.integration.uci.java.v30.values.CallListProperties.directionRestrictionValue,
                    de.cyteren.integration.uci.java.v30.values.CallListProperties.resultRestrictionValue,
                    de.cyteren.integration.uci.java.v30.values.CallListProperties.groupRestrictionValue,
                    de.cyteren.integration.uci.java.v30.values.CallListProperties.orderPropertyValue,
                    de.cyteren.integration.uci.java.v30.values.CallListProperties.orderDirectionValue,
                    de.cyteren.integration.uci.java.v30.values.CallListProperties.countOffsetValue,
                    de.cyteren.integration.uci.java.v30.values.CallListProperties.countLimitValue,
                    de.cyteren.integration.uci.java.v30.values.CallListProperties.totalCountValue,
                    de.cyteren.integration.uci.java.v30.values.CallListProperties.entriesValue};
        }
        
        /// <summary>
        /// Returns a new shallow copy of allValues on each call. Its elements are the shared
        /// constant instances, and reordering or overwriting the returned array leaves allValues
        /// unchanged.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(21)]
        public static de.cyteren.integration.uci.java.v30.values.CallListProperties[] values() {
            return ((de.cyteren.integration.uci.java.v30.values.CallListProperties[])(de.cyteren.integration.uci.java.v30.values.CallListProperties.allValues.Clone()));
        }
        
        /// <summary>
        /// Looks up a constant through java.lang.Enum.valueOf with this class's Class object. The
        /// match is exact and case-sensitive: valueOf("countLimit") returns countLimit, while
        /// "CountLimit" or "COUNT_LIMIT" throws IllegalArgumentException, and a null name throws
        /// NullPointerException.
        /// </summary>
        [global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] {
                global::IKVM.Attributes.Modifiers.Mandated})]
        [global::IKVM.Attributes.LineNumberTable(21)]
        public static de.cyteren.integration.uci.java.v30.values.CallListProperties valueOf(string name) {
            return ((de.cyteren.integration.uci.java.v30.values.CallListProperties)(object)global::java.lang.Enum.valueOf(((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<de.cyteren.integration.uci.java.v30.values.CallListProperties>.Value), name));
        }
        
        /// <summary>
        /// Returns the class fixed at construction. For example, getType() on startAfter gives
        /// java.util.Date, and on totalCount gives java.lang.Integer.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/lang/Class<*>;")]
        public global::java.lang.Class getType() {
            return this.type;
        }
        
        /// <summary>
        /// Creates the constants with ordinals 0 through 10 in declaration order and builds
        /// allValues last, because createValues() reads the fields as they stand when it runs. A
        /// new constant needs the next ordinal, creation before the allValues line, and matching
        /// entries in createValues(), the property list and __Enum.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
                159,
                166,
                181,
                245,
                70,
                245,
                70,
                245,
                71,
                245,
                70,
                245,
                70,
                245,
                70,
                245,
                70,
                245,
                70,
                246,
                70,
                246,
                3})]
        static CallListProperties() {
            // The first constant created gets ordinal 0 and is paired with java.util.Date.
            de.cyteren.integration.uci.java.v30.values.CallListProperties.startBeforeValue = new de.cyteren.integration.uci.java.v30.values.CallListProperties("startBefore", 0, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.util.Date>.Value));
            de.cyteren.integration.uci.java.v30.values.CallListProperties.startAfterValue = new de.cyteren.integration.uci.java.v30.values.CallListProperties("startAfter", 1, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.util.Date>.Value));
            de.cyteren.integration.uci.java.v30.values.CallListProperties.directionRestrictionValue = new de.cyteren.integration.uci.java.v30.values.CallListProperties("directionRestriction", 2, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value));
            de.cyteren.integration.uci.java.v30.values.CallListProperties.resultRestrictionValue = new de.cyteren.integration.uci.java.v30.values.CallListProperties("resultRestriction", 3, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value));
            de.cyteren.integration.uci.java.v30.values.CallListProperties.groupRestrictionValue = new de.cyteren.integration.uci.java.v30.values.CallListProperties("groupRestriction", 4, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value));
            de.cyteren.integration.uci.java.v30.values.CallListProperties.orderPropertyValue = new de.cyteren.integration.uci.java.v30.values.CallListProperties("orderProperty", 5, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value));
            de.cyteren.integration.uci.java.v30.values.CallListProperties.orderDirectionValue = new de.cyteren.integration.uci.java.v30.values.CallListProperties("orderDirection", 6, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value));
            // From ordinal 7 to ordinal 9, the three paging and count constants are all paired
            // with java.lang.Integer.
            de.cyteren.integration.uci.java.v30.values.CallListProperties.countOffsetValue = new de.cyteren.integration.uci.java.v30.values.CallListProperties("countOffset", 7, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.Integer>.Value));
            de.cyteren.integration.uci.java.v30.values.CallListProperties.countLimitValue = new de.cyteren.integration.uci.java.v30.values.CallListProperties("countLimit", 8, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.Integer>.Value));
            de.cyteren.integration.uci.java.v30.values.CallListProperties.totalCountValue = new de.cyteren.integration.uci.java.v30.values.CallListProperties("totalCount", 9, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.Integer>.Value));
            // The last constant, with ordinal 10, is paired with java.util.List, the raw List
            // class with no element type recorded.
            de.cyteren.integration.uci.java.v30.values.CallListProperties.entriesValue = new de.cyteren.integration.uci.java.v30.values.CallListProperties("entries", 10, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.util.List>.Value));
            // Runs after all eleven fields are set, so the snapshot holds no nulls. values()
            // clones this array from here on.
            de.cyteren.integration.uci.java.v30.values.CallListProperties.allValues = de.cyteren.integration.uci.java.v30.values.CallListProperties.createValues();
        }
        
        /// <summary>
        /// Returns the same startBefore instance on each call. The getter is marked HideFromJava,
        /// and the Modifiers attribute presents the property as a public static final enum member.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListProperties startBefore {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListProperties.startBeforeValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListProperties startAfter {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListProperties.startAfterValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListProperties directionRestriction {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListProperties.directionRestrictionValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListProperties resultRestriction {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListProperties.resultRestrictionValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListProperties groupRestriction {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListProperties.groupRestrictionValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListProperties orderProperty {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListProperties.orderPropertyValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListProperties orderDirection {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListProperties.orderDirectionValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListProperties countOffset {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListProperties.countOffsetValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListProperties countLimit {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListProperties.countLimitValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListProperties totalCount {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListProperties.totalCountValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListProperties entries {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListProperties.entriesValue;
            }
        }
        
        /// <summary>
        /// A .NET enum with the same eleven names in the same order. C# numbers its members from 0,
        /// so each member's value equals the matching constant's ordinal; for example,
        /// orderProperty is 5.
        /// </summary>
        [global::System.Serializable()]
        [global::IKVM.Attributes.HideFromJava()]
        public enum __Enum {
            
            /// <summary>
            /// Value 0, matching startBefore.ordinal().
            /// </summary>
            startBefore,
            
            startAfter,
            
            directionRestriction,
            
            resultRestriction,
            
            groupRestriction,
            
            orderProperty,
            
            orderDirection,
            
            countOffset,
            
            countLimit,
            
            totalCount,
            
            /// <summary>
            /// Value 10, matching entries.ordinal(). Any member added here must keep the same
            /// position as its constant, or the numbers will stop matching the ordinals.
            /// </summary>
            entries,
        }
    }
}
