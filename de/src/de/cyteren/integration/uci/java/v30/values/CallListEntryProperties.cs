/*
 * Defines fourteen Java-style enum constants, one for each named property of a call list entry.
 * Each constant carries a default sort direction and the java.lang.Class of the value it
 * describes. The static constructor creates the constants in ordinal order and then copies them
 * into a private array. values() clones that array on every call, and valueOf() finds a constant
 * by its exact name through java.lang.Enum. The static properties return the same instances held
 * in the readonly fields. The nested __Enum repeats the names in the same order. Touching any
 * static member runs the static constructor first.
 */
namespace de.cyteren.integration.uci.java.v30.values {
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
    [global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/CallListEntryProperties;>;")]
    [global::System.Serializable]
    public sealed class CallListEntryProperties : global::java.lang.Enum {
        
        /// <summary>
        /// Ordinal 0, named "id", with ASCENDING default order and java.lang.String as its value
        /// type. Like every constant field here, it is assigned once in the static constructor and
        /// read by the id property and by createValues(). Because it is internal, code in the same
        /// assembly can also read it directly without going through the property.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryProperties idValue;
        
        /// <summary>
        /// Ordinal 1, named "calledNumber", with ASCENDING default order and a java.lang.String
        /// value type.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryProperties calledNumberValue;
        
        /// <summary>
        /// Ordinal 2, named "callerNumber", with ASCENDING default order and a java.lang.String
        /// value type, the same settings as calledNumber.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryProperties callerNumberValue;
        
        /// <summary>
        /// Ordinal 3, named "callDescription", with ASCENDING default order and a java.lang.String
        /// value type.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryProperties callDescriptionValue;
        
        /// <summary>
        /// Ordinal 4, named "startTime". It is the only constant whose value type is
        /// java.util.Date, and the only one created with DESCENDING.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryProperties startTimeValue;
        
        /// <summary>
        /// Ordinal 5, named "duration". It is the only constant whose value type is
        /// java.lang.Integer, and it sorts ASCENDING by default.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryProperties durationValue;
        
        /// <summary>
        /// Ordinal 6, named "direction". The recorded value type is java.lang.String, and the
        /// default order is ASCENDING.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryProperties directionValue;
        
        /// <summary>
        /// Ordinal 7, named "result". The recorded value type is java.lang.String, not the
        /// CallListEntryResult enum class, so getType() on this constant returns the String class.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryProperties resultValue;
        
        /// <summary>
        /// Ordinal 8, named "voicemailId", with ASCENDING default order and a java.lang.String
        /// value type.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryProperties voicemailIdValue;
        
        /// <summary>
        /// Ordinal 9, named "groupId", with ASCENDING default order and a java.lang.String value
        /// type.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryProperties groupIdValue;
        
        /// <summary>
        /// Ordinal 10, named "callerJabberId", with ASCENDING default order and a java.lang.String
        /// value type.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryProperties callerJabberIdValue;
        
        /// <summary>
        /// Ordinal 11, named "calledBack". It is the only constant whose value type is
        /// java.lang.Boolean, and it sorts ASCENDING by default.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryProperties calledBackValue;
        
        /// <summary>
        /// Ordinal 12, named "comment", with ASCENDING default order and a java.lang.String value
        /// type.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryProperties commentValue;
        
        /// <summary>
        /// Ordinal 13, named "answeredBy", the last constant. With ordinals running 0 through 13,
        /// values() returns an array of length 14.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryProperties answeredByValue;
        
        /// <summary>
        /// Holds the sort direction a constant starts with. It is set only in the private
        /// constructor, so each constant keeps the direction chosen for it in the static
        /// constructor. Thirteen constants hold ASCENDING and startTime holds DESCENDING.
        /// </summary>
        private de.cyteren.integration.uci.java.v30.values.OrderDirection defaultOrderDirection;
        
        /// <summary>
        /// Holds the class of the value the property carries, typed as Class&lt;?&gt; in the Java
        /// signature. The static constructor supplies one of four classes: String for most
        /// constants, Date for startTime, Integer for duration and Boolean for calledBack.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Class<*>;")]
        private global::java.lang.Class type;
        
        /// <summary>
        /// Holds the constants in ordinal order, in the same layout createValues() builds. It is
        /// assigned once, at the end of the static constructor, and is never returned directly.
        /// values() hands out a clone, so a caller that writes into its copy cannot change what
        /// later callers receive.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        private static de.cyteren.integration.uci.java.v30.values.CallListEntryProperties[] allValues;
        
        /// <summary>
        /// Has an empty body and does nothing when called. Because the class declares a static
        /// constructor, the runtime runs that constructor before this method's first call. Invoking
        /// ensureInitialized therefore forces all fourteen constants and allValues to be created
        /// before other code reads them.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName()]
        public static void ensureInitialized() {
        }
        
        /// <summary>
        /// Private, so instances are created only by the static constructor. name and ordinal go to
        /// the java.lang.Enum base, which stores them for name(), ordinal(), toString() and
        /// comparison. The remaining two arguments set this constant's defaultOrderDirection and
        /// type. Each call must pass a distinct ordinal that matches the constant's position in
        /// createValues(), as the static constructor does for 0 through 13.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("(Lde/cyteren/integration/uci/java/v30/values/OrderDirection;Ljava/lang/Class<*>;)" +
            "V")]
        [global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] {
                global::IKVM.Attributes.Modifiers.Synthetic,
                global::IKVM.Attributes.Modifiers.Synthetic,
                0,
                0})]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
                56,
                106,
                103,
                104})]
        private CallListEntryProperties(string name, int ordinal, de.cyteren.integration.uci.java.v30.values.OrderDirection defaultOrderDirection, global::java.lang.Class type) : 
                base(name, ordinal) {
            // Nothing else in the class assigns this field, so the direction chosen here is what
            // getDefaultOrderDirection() returns for the lifetime of the constant.
            this.defaultOrderDirection = defaultOrderDirection;
            this.type = type;
            // Keeps this instance reachable until this point in the constructor. It has no other
            // effect and changes no state.
            global::System.GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Builds a new array holding the fourteen constant fields in ordinal order, so index i
        /// holds the constant whose ordinal() is i. For example, index 4 is startTime. It reads the
        /// fields at the moment it runs. That is why the static constructor calls it only after
        /// every field is assigned: an earlier call would put null entries into allValues.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
        [global::IKVM.Attributes.LineNumberTable(21)]
        private static de.cyteren.integration.uci.java.v30.values.CallListEntryProperties[] createValues() {
            return new de.cyteren.integration.uci.java.v30.values.CallListEntryProperties[] {
                    de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.idValue,
                    de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.calledNumberValue,
                    de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.callerNumberValue,
                    de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.callDescriptionValue,
                    de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.startTimeValue,
                    de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.durationValue,
                    de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.directionValue,
                    de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.resultValue,
                    de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.voicemailIdValue,
                    de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.groupIdValue,
                    de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.callerJabberIdValue,
                    de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.calledBackValue,
                    de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.commentValue,
                    de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.answeredByValue};
        }
        
        /// <summary>
        /// Returns a shallow copy of allValues. The array is new on each call, but its elements are
        /// the same fourteen shared constant instances. Reordering or overwriting entries in the
        /// result leaves allValues untouched.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(21)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryProperties[] values() {
            return ((de.cyteren.integration.uci.java.v30.values.CallListEntryProperties[])(de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.allValues.Clone()));
        }
        
        /// <summary>
        /// Looks up a constant by name through java.lang.Enum.valueOf, passing this class's Class
        /// object. The match is exact and case-sensitive against the names given in the static
        /// constructor. For example, valueOf("startTime") returns startTime, while "StartTime" or
        /// "START_TIME" throws IllegalArgumentException, and a null name throws
        /// NullPointerException.
        /// </summary>
        [global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] {
                global::IKVM.Attributes.Modifiers.Mandated})]
        [global::IKVM.Attributes.LineNumberTable(21)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryProperties valueOf(string name) {
            return ((de.cyteren.integration.uci.java.v30.values.CallListEntryProperties)(object)global::java.lang.Enum.valueOf(((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<de.cyteren.integration.uci.java.v30.values.CallListEntryProperties>.Value), name));
        }
        
        /// <summary>
        /// Returns the direction fixed at construction: DESCENDING for startTime and ASCENDING for
        /// every other constant.
        /// </summary>
        public de.cyteren.integration.uci.java.v30.values.OrderDirection getDefaultOrderDirection() {
            return this.defaultOrderDirection;
        }
        
        /// <summary>
        /// Returns the Class stored at construction. Callers can compare it with a value's class;
        /// for duration, for example, it is the java.lang.Integer class.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/lang/Class<*>;")]
        public global::java.lang.Class getType() {
            return this.type;
        }
        
        /// <summary>
        /// Creates the fourteen constants in ordinal order and only then builds allValues. The
        /// order matters because createValues() copies whatever the fields hold at that moment.
        /// Adding a constant means giving it the next ordinal, assigning it before the allValues
        /// line, and adding it to createValues(), the property list and __Enum in the same
        /// position.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
                159,
                171,
                250,
                69,
                250,
                69,
                250,
                69,
                250,
                70,
                250,
                69,
                250,
                70,
                250,
                70,
                250,
                69,
                250,
                70,
                251,
                69,
                251,
                69,
                251,
                69,
                251,
                69,
                251,
                159,
                179})]
        static CallListEntryProperties() {
            // The first constant created gets ordinal 0. The ordinal passed here and its index in
            // createValues() must agree, because java.lang.Enum ordering and comparison rely on
            // the ordinal.
            de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.idValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("id", 0, de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value));
            de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.calledNumberValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("calledNumber", 1, de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value));
            de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.callerNumberValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("callerNumber", 2, de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value));
            de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.callDescriptionValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("callDescription", 3, de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value));
            // startTime is the only constant given OrderDirection.DESCENDING. Every other field defaults
            // to OrderDirection.ASCENDING, so ordering by start time defaults to the other direction.
            de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.startTimeValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("startTime", 4, de.cyteren.integration.uci.java.v30.values.OrderDirection.DESCENDING, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.util.Date>.Value));
            // Ordinal 5 pairs with the Integer class. Code that uses getType() to check a duration
            // value will expect a java.lang.Integer here.
            de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.durationValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("duration", 5, de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.Integer>.Value));
            de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.directionValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("direction", 6, de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value));
            de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.resultValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("result", 7, de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value));
            de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.voicemailIdValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("voicemailId", 8, de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value));
            de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.groupIdValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("groupId", 9, de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value));
            de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.callerJabberIdValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("callerJabberId", 10, de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value));
            // Ordinal 11 pairs with the Boolean class, the only Boolean-typed constant among the
            // fourteen.
            de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.calledBackValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("calledBack", 11, de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value));
            de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.commentValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("comment", 12, de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value));
            // The last constant created, with ordinal 13. Any new constant must be created after
            // this one and before allValues is built.
            de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.answeredByValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("answeredBy", 13, de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING, ((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value));
            // Runs after all fourteen fields are set, so the snapshot has no null entries. From
            // here on, values() serves clones of this array.
            de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.allValues = de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.createValues();
        }
        
        /// <summary>
        /// Exposes the idValue constant as a static property and returns the same instance every
        /// time. The Modifiers attribute presents it as a public static final enum member.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryProperties id {
            // This getter is marked HideFromJava, like every constant getter in the class. The
            // same constant is also reachable through the internal field and through
            // valueOf("id").
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.idValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryProperties calledNumber {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.calledNumberValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryProperties callerNumber {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.callerNumberValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryProperties callDescription {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.callDescriptionValue;
            }
        }
        
        /// <summary>
        /// Returns the one constant whose defaultOrderDirection is DESCENDING and whose type is
        /// java.util.Date.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryProperties startTime {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.startTimeValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryProperties duration {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.durationValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryProperties direction {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.directionValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryProperties result {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.resultValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryProperties voicemailId {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.voicemailIdValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryProperties groupId {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.groupIdValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryProperties callerJabberId {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.callerJabberIdValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryProperties calledBack {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.calledBackValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryProperties comment {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.commentValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryProperties answeredBy {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.answeredByValue;
            }
        }
        
        /// <summary>
        /// A plain .NET enum listing the same fourteen names in the same order as the constants.
        /// Because C# numbers enum members from 0, each member's integer value equals the ordinal
        /// of the constant with the same name.
        /// </summary>
        [global::System.Serializable()]
        [global::IKVM.Attributes.HideFromJava()]
        public enum __Enum {
            
            /// <summary>
            /// Integer value 0, matching id.ordinal().
            /// </summary>
            id,
            
            calledNumber,
            
            callerNumber,
            
            callDescription,
            
            /// <summary>
            /// Integer value 4, matching startTime.ordinal().
            /// </summary>
            startTime,
            
            duration,
            
            direction,
            
            result,
            
            voicemailId,
            
            groupId,
            
            callerJabberId,
            
            calledBack,
            
            comment,
            
            /// <summary>
            /// Integer value 13, matching answeredBy.ordinal(). A member added to this enum must
            /// keep its position in step with the constant list, or the numbers will no longer
            /// match the ordinals.
            /// </summary>
            answeredBy,
        }
    }
}
