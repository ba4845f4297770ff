/*
 * Defines FmcScheduleEntryProperties as a Java-style enum of nine keys, each paired with the
 * java.lang.Class of its value: seven day flags from monday to sunday typed as Boolean, then
 * timeBegin and timeEnd typed as String. The static constructor creates the constants in that
 * order with ordinals 0 to 8 and then copies them into allValues, which values() clones for
 * callers. getType returns a constant's stored class and setType can replace it; because each
 * constant is one shared instance, the new class is what every later caller sees. The nested
 * __Enum gives .NET code the same names with matching numbers.
 */
namespace de.cyteren.integration.uci.java.v30.values {
    #pragma warning disable 1591
    // Sealed with a private constructor, so the nine constants below are the only instances that
    // can exist.
    [System.Serializable]
    #pragma warning restore 1591
    [global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/FmcScheduleEntryPropert" +
        "ies;>;")]
    [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public))]
    public sealed class FmcScheduleEntryProperties : global::java.lang.Enum {
        
        /// <summary>
        /// monday, ordinal 0, type Boolean. Internal in C#, but the ModifiersAttribute shows it to
        /// Java as a public static final enum constant. The days run from monday at 0 to sunday at
        /// 6, unlike java.util.Calendar, where SUNDAY is 1 and MONDAY is 2, so the ordinals cannot
        /// be passed there as day numbers.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties mondayValue;
        
        /// <summary>
        /// tuesday, ordinal 1, type Boolean.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties tuesdayValue;
        
        /// <summary>
        /// wednesday, ordinal 2, type Boolean.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties wednesdayValue;
        
        /// <summary>
        /// thursday, ordinal 3, type Boolean.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties thursdayValue;
        
        /// <summary>
        /// friday, ordinal 4, type Boolean.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties fridayValue;
        
        /// <summary>
        /// saturday, ordinal 5, type Boolean.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties saturdayValue;
        
        /// <summary>
        /// sunday, ordinal 6, type Boolean; the last of the seven day flags.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties sundayValue;
        
        /// <summary>
        /// timeBegin, ordinal 7, type String. The enum only records String as its type and fixes no
        /// time format.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties timeBeginValue;
        
        /// <summary>
        /// timeEnd, ordinal 8, type String, the highest ordinal. Nothing in this class relates it
        /// to timeBegin or checks that one comes before the other.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties timeEndValue;
        
        /// <summary>
        /// The value type for this constant, declared as Class&lt;?&gt; on the Java side. It is not
        /// final: the constructor sets it and setType may overwrite it at any time.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Class<*>;")]
        private global::java.lang.Class type;
        
        /// <summary>
        /// All nine constants in ordinal order, built once at the end of the static constructor and
        /// given out only as clones, so callers cannot reorder or null out the shared list.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic))]
        private static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties[] allValues;
        
        /// <summary>
        /// Empty by design; calling it makes the runtime run the explicit static constructor first,
        /// after which every constant, its type and allValues are set.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void TriggerStaticInit() {
        }
        
        /// <summary>
        /// Replaces the stored type with no check; null is accepted and getType then returns null.
        /// The constant is shared, so the change holds for every user of it from then on, for
        /// example setting monday's type changes what every caller of monday.getType() gets.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/Class<*>;)V")]
        public void setType(global::java.lang.Class type) {
            this.type = type;
        }
        
        #pragma warning disable 1591
        /// <summary>
        /// Private, so only the static constructor makes instances. name and ordinal go to
        /// java.lang.Enum for name(), ordinal() and compareTo, and the type is stored through
        /// setType, the same path a later change takes.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/Class<*>;)V")]
        [global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] {
                global::IKVM.Attributes.Modifiers.Synthetic,
                global::IKVM.Attributes.Modifiers.Synthetic,
                0})]
        #pragma warning restore 1591
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159,
                165,
                106,
                103})]
        private FmcScheduleEntryProperties(string name, int ordinal, global::java.lang.Class type) :
                base(name, ordinal) {
            this.setType(type);
            // Keeps the new instance reachable until the constructor ends; it changes no state.
            global::System.GC.KeepAlive(this);
        }
        
        #pragma warning disable 1591
        /// <summary>
        /// Builds a new array from the backing fields, each at the index equal to its ordinal. It
        /// reads them at call time, so calling it before all nine are assigned would leave null
        /// entries.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic))]
        #pragma warning restore 1591
        [global::IKVM.Attributes.LineNumberTableAttribute(10)]
        private static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties[] createValues() {
            // Length 9: seven days plus the two time keys.
            global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties[] result = new global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties[9];
            result[0] = global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties.mondayValue;
            result[1] = global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties.tuesdayValue;
            result[2] = global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties.wednesdayValue;
            result[3] = global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties.thursdayValue;
            result[4] = global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties.fridayValue;
            result[5] = global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties.saturdayValue;
            result[6] = global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties.sundayValue;
            // timeBegin and timeEnd follow the days at 7 and 8, so the first seven slots of the
            // array are exactly the day flags.
            result[7] = global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties.timeBeginValue;
            result[8] = global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties.timeEndValue;
            return result;
        }
        
        /// <summary>
        /// Returns a new array per call with the same shared instances; values()[0] is monday,
        /// values()[8] is timeEnd, and values().Length is 9.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTableAttribute(10)]
        public static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties[] values() {
            return ((global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties[])(allValues.Clone()));
        }
        
        #pragma warning disable 1591
        /// <summary>
        /// Looks a constant up by exact, case-sensitive name via java.lang.Enum.valueOf with this
        /// class's Class object. valueOf("timeBegin") returns timeBeginValue; "Monday" or
        /// "timebegin" throws IllegalArgumentException, and null throws NullPointerException.
        /// </summary>
        [global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] {
                global::IKVM.Attributes.Modifiers.Mandated})]
        #pragma warning restore 1591
        [global::IKVM.Attributes.LineNumberTableAttribute(10)]
        public static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties valueOf(string name) {
            return ((global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties)(global::java.lang.Enum.valueOf(IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties>.Value, name)));
        }
        
        /// <summary>
        /// Returns the class stored now: the Boolean Class for each day, the String Class for
        /// timeBegin and timeEnd, unless setType has replaced it.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/lang/Class<*>;")]
        public global::java.lang.Class getType() {
            return this.type;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159,
                153,
                117,
                117,
                117,
                117,
                117,
                117,
                117,
                117,
                245,
                55})]
        static FmcScheduleEntryProperties() {
            // The name strings are the lower camel case forms valueOf matches;
            // IKVM.Runtime.ClassLiteral supplies the java.lang.Class for each value type.
            mondayValue = new FmcScheduleEntryProperties("monday", 0, IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
            tuesdayValue = new FmcScheduleEntryProperties("tuesday", 1, IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
            wednesdayValue = new FmcScheduleEntryProperties("wednesday", 2, IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
            thursdayValue = new FmcScheduleEntryProperties("thursday", 3, IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
            fridayValue = new FmcScheduleEntryProperties("friday", 4, IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
            saturdayValue = new FmcScheduleEntryProperties("saturday", 5, IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
            sundayValue = new FmcScheduleEntryProperties("sunday", 6, IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
            // The two time keys switch from Boolean to String.
            timeBeginValue = new FmcScheduleEntryProperties("timeBegin", 7, IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
            timeEndValue = new FmcScheduleEntryProperties("timeEnd", 8, IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
            // Has to be the final step, since createValues copies whatever the fields hold at this
            // moment.
            allValues = global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties.createValues();
        }
        
        #pragma warning disable 1591
        /// <summary>
        /// Exposes monday to .NET code. The getter is hidden from Java, which sees the field, and
        /// every read returns the same instance.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties monday {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return mondayValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties tuesday {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return tuesdayValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties wednesday {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return wednesdayValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties thursday {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return thursdayValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties friday {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return fridayValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties saturday {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return saturdayValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties sunday {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return sundayValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties timeBegin {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return timeBeginValue;
            }
        }
        
        #pragma warning disable 1591
        /// <summary>
        /// timeEnd, ordinal 8; the same object as values()[8].
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FmcScheduleEntryProperties timeEnd {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return timeEndValue;
            }
        }

        #pragma warning disable 1591
        /// <summary>
        /// .NET-only mirror of the nine names, hidden from Java. Members are numbered from 0 in
        /// declaration order, so __Enum.sunday is 6 and __Enum.timeEnd is 8, matching the ordinals
        /// only while both lists keep the same order.
        /// </summary>
        [global::System.Serializable]
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public enum __Enum {
            
            monday,
            
            tuesday,
            
            wednesday,
            
            thursday,
            
            friday,
            
            saturday,
            
            sunday,
            
            timeBegin,
            
            /// <summary>
            /// 8, the same as timeEnd's ordinal.
            /// </summary>
            timeEnd,
        }
    }
}
