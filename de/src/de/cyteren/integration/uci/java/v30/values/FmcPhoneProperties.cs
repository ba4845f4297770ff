/*
 * Defines FmcPhoneProperties as a Java-style enum of seven keys, each paired with the
 * java.lang.Class of the value it stands for: Integer for fmcId, telephoneId and delay, String for
 * number, Boolean for active and confirm, and java.util.List for schedules. The static constructor
 * creates each constant with its name, ordinal and type, then snapshots all seven into allValues
 * for values() to copy. getType reads the stored class back, and setType can replace it later.
 * Each constant is a single shared instance, so such a change is seen by every user of that
 * constant.
 */
namespace de.cyteren.integration.uci.java.v30.values {
    #pragma warning disable 1591
    // The class is sealed and its constructor private, so the seven constants made in the static
    // constructor are the only instances.
    [System.Serializable]
    #pragma warning restore 1591
    [global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/FmcPhoneProperties;>;")]
    [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public))]
    public sealed class FmcPhoneProperties : global::java.lang.Enum {
        
        /// <summary>
        /// fmcId, ordinal 0, type Integer. Internal in C#, but shown to Java as a public static
        /// final enum constant through the ModifiersAttribute.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties fmcIdValue;
        
        /// <summary>
        /// telephoneId, ordinal 1, type Integer.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties telephoneIdValue;
        
        /// <summary>
        /// number, ordinal 2, type String.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties numberValue;
        
        /// <summary>
        /// delay, ordinal 3, type Integer.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties delayValue;
        
        /// <summary>
        /// active, ordinal 4, type Boolean.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties activeValue;
        
        /// <summary>
        /// confirm, ordinal 5, type Boolean.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties confirmValue;
        
        /// <summary>
        /// schedules, ordinal 6, type java.util.List.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties schedulesValue;
        
        /// <summary>
        /// The value type for this constant, declared as Class&lt;?&gt; on the Java side, so any
        /// class can be stored. Unlike the name and ordinal it is not final: the constructor sets
        /// it and setType can overwrite it.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Class<*>;")]
        private global::java.lang.Class type;
        
        /// <summary>
        /// All seven constants in ordinal order, built once at the end of the static constructor
        /// and only handed out as clones.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic))]
        private static global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties[] allValues;
        
        /// <summary>
        /// Empty by design; calling it forces the explicit static constructor to run first, so the
        /// constants, their types and allValues are set afterwards.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void TriggerStaticInit() {
        }
        
        /// <summary>
        /// Overwrites the stored type without any check; passing null makes getType return null.
        /// Since the constant is shared, the new type holds for every caller of it from then on.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/Class<*>;)V")]
        public void setType(global::java.lang.Class type) {
            this.type = type;
        }
        
        #pragma warning disable 1591
        /// <summary>
        /// Private, so only the static constructor creates instances. name and ordinal go to
        /// java.lang.Enum, and the type is stored through setType, the same path later changes
        /// take.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/Class<*>;)V")]
        [global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] {
                global::IKVM.Attributes.Modifiers.Synthetic,
                global::IKVM.Attributes.Modifiers.Synthetic,
                0})]
        #pragma warning restore 1591
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159,
                164,
                106,
                103})]
        private FmcPhoneProperties(string name, int ordinal, global::java.lang.Class type) :
                base(name, ordinal) {
            this.setType(type);
            // Keeps the new instance reachable until the constructor ends; it changes no state.
            global::System.GC.KeepAlive(this);
        }
        
        #pragma warning disable 1591
        /// <summary>
        /// Builds a fresh array from the backing fields with each at the index equal to its
        /// ordinal; it must run after all seven are assigned, or the missing slots would be null.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic))]
        #pragma warning restore 1591
        [global::IKVM.Attributes.LineNumberTableAttribute(11)]
        private static global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties[] createValues() {
            // Length 7, one slot per constant.
            global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties[] result = new global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties[7];
            result[0] = global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties.fmcIdValue;
            result[1] = global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties.telephoneIdValue;
            result[2] = global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties.numberValue;
            result[3] = global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties.delayValue;
            result[4] = global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties.activeValue;
            result[5] = global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties.confirmValue;
            result[6] = global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties.schedulesValue;
            return result;
        }
        
        /// <summary>
        /// Returns a new array each call with the same shared instances; values()[3] is the delay
        /// constant and values().Length is 7.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTableAttribute(11)]
        public static global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties[] values() {
            return ((global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties[])(allValues.Clone()));
        }
        
        #pragma warning disable 1591
        /// <summary>
        /// Looks a constant up by its exact name through java.lang.Enum.valueOf. Names here are
        /// lower camel case, so valueOf("telephoneId") works while "TelephoneId" or "TELEPHONEID"
        /// throws IllegalArgumentException; a null name throws NullPointerException.
        /// </summary>
        [global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] {
                global::IKVM.Attributes.Modifiers.Mandated})]
        #pragma warning restore 1591
        [global::IKVM.Attributes.LineNumberTableAttribute(11)]
        public static global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties valueOf(string name) {
            return ((global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties)(global::java.lang.Enum.valueOf(IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties>.Value, name)));
        }
        
        /// <summary>
        /// Returns whatever class is stored right now, for example the Integer Class for delay and
        /// the raw java.util.List Class for schedules, which carries no element type.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/lang/Class<*>;")]
        public global::java.lang.Class getType() {
            return this.type;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159,
                154,
                117,
                117,
                117,
                117,
                117,
                117,
                245,
                57})]
        static FmcPhoneProperties() {
            // IKVM.Runtime.ClassLiteral supplies the java.lang.Class for each type; the name
            // string is what valueOf and name() match against.
            fmcIdValue = new FmcPhoneProperties("fmcId", 0, IKVM.Runtime.ClassLiteral<global::java.lang.Integer>.Value);
            telephoneIdValue = new FmcPhoneProperties("telephoneId", 1, IKVM.Runtime.ClassLiteral<global::java.lang.Integer>.Value);
            numberValue = new FmcPhoneProperties("number", 2, IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
            delayValue = new FmcPhoneProperties("delay", 3, IKVM.Runtime.ClassLiteral<global::java.lang.Integer>.Value);
            activeValue = new FmcPhoneProperties("active", 4, IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
            confirmValue = new FmcPhoneProperties("confirm", 5, IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
            // Only the raw List class is recorded, so nothing here states what the list holds.
            schedulesValue = new FmcPhoneProperties("schedules", 6, IKVM.Runtime.ClassLiteral<global::java.util.List>.Value);
            // Must come after all seven assignments, since createValues copies the fields as they
            // stand.
            allValues = global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties.createValues();
        }
        
        #pragma warning disable 1591
        /// <summary>
        /// Exposes fmcId to .NET code; the getter is hidden from Java, which uses the field, and
        /// every read returns the same instance.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties fmcId {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return fmcIdValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties telephoneId {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return telephoneIdValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties number {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return numberValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties delay {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return delayValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties active {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return activeValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties confirm {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return confirmValue;
            }
        }
        
        #pragma warning disable 1591
        /// <summary>
        /// schedules, ordinal 6; the same single instance as values()[6].
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FmcPhoneProperties schedules {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return schedulesValue;
            }
        }

        #pragma warning disable 1591
        /// <summary>
        /// .NET-only mirror of the seven names, hidden from Java. Numbering starts at 0 in
        /// declaration order, so __Enum.confirm is 5, matching confirm's ordinal only while both
        /// lists keep the same order.
        /// </summary>
        [global::System.Serializable]
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public enum __Enum {
            
            fmcId,
            
            telephoneId,
            
            number,
            
            delay,
            
            active,
            
            confirm,
            
            /// <summary>
            /// 6, the same as schedules' ordinal.
            /// </summary>
            schedules,
        }
    }
}
