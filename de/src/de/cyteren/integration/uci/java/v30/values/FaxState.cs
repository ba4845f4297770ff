/*
 * Defines FaxState as a Java-style enum on the IKVM runtime with nine fixed instances, each
 * holding the name and ordinal that java.lang.Enum stores. The static constructor builds every
 * instance once, in ordinal order, and only then snapshots them into allValues, which values()
 * copies out. Callers reach a constant through the static properties, look one up by its exact
 * name with valueOf, or list all nine with values(). The nested __Enum repeats the same names in
 * the same order, so its numbers line up with the ordinals.
 */
namespace de.cyteren.integration.uci.java.v30.values {
    #pragma warning disable 1591
    // The class is sealed and its only constructor is private, so the nine instances built in the
    // static constructor are the whole set and no other code can add one.
    [System.Serializable]
    #pragma warning restore 1591
    [global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/FaxState;>;")]
    [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public))]
    public sealed class FaxState : global::java.lang.Enum {
        
        /// <summary>
        /// Backing field for WAITING, ordinal 0. It is internal in C#, but the ModifiersAttribute
        /// presents it to the Java side as a public static final enum constant; .NET code outside
        /// the assembly goes through the WAITING property.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FaxState waitingValue;
        
        /// <summary>
        /// NOFILE, ordinal 1; assigned once in the static constructor and read by its property and
        /// by createValues.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FaxState noFileValue;
        
        /// <summary>
        /// PROCEEDING, ordinal 2.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FaxState proceedingValue;
        
        /// <summary>
        /// NOANSWER, ordinal 3.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FaxState noAnswerValue;
        
        /// <summary>
        /// BUSY, ordinal 4.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FaxState busyValue;
        
        /// <summary>
        /// SENDING, ordinal 5.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FaxState sendingValue;
        
        /// <summary>
        /// NOFAX, ordinal 6.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FaxState noFaxValue;
        
        /// <summary>
        /// SENT, ordinal 7.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FaxState sentValue;
        
        /// <summary>
        /// FAILED, ordinal 8, the highest, which is also the last index of allValues.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.FaxState failedValue;
        
        /// <summary>
        /// All nine constants in ordinal order, filled once at the end of the static constructor.
        /// values() only hands out clones, so a caller who overwrites an element of its copy cannot
        /// change what later callers get.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic))]
        private static global::de.cyteren.integration.uci.java.v30.values.FaxState[] allValues;
        
        /// <summary>
        /// Empty by design: the class has an explicit static constructor, so calling any static
        /// member, this one included, makes the runtime run that constructor first, which
        /// guarantees every constant and allValues are set.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void TriggerStaticInit() {
        }
        
        #pragma warning disable 1591
        /// <summary>
        /// Private, so instances exist only as the nine constants. name and ordinal go straight to
        /// java.lang.Enum, which backs name(), toString(), ordinal() and compareTo; each ordinal
        /// must equal the constant's slot in createValues.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("()V")]
        [global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] {
                global::IKVM.Attributes.Modifiers.Synthetic,
                global::IKVM.Attributes.Modifiers.Synthetic})]
        #pragma warning restore 1591
        [global::IKVM.Attributes.LineNumberTableAttribute(15)]
        private FaxState(string name, int ordinal) :
                base(name, ordinal) {
            // Keeps the new instance reachable until the constructor body ends; it changes no
            // state.
            global::System.GC.KeepAlive(this);
        }
        
        #pragma warning disable 1591
        /// <summary>
        /// Copies the backing fields as they are at call time into a new array, each at the index
        /// equal to its ordinal. Run before all nine are assigned, it would leave null in the
        /// missing slots.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic))]
        #pragma warning restore 1591
        [global::IKVM.Attributes.LineNumberTableAttribute(15)]
        private static global::de.cyteren.integration.uci.java.v30.values.FaxState[] createValues() {
            // The length of 9 must match the number of constants; a new constant needs a longer
            // array and its own slot here.
            FaxState[] result = new FaxState[9];
            result[0] = waitingValue;
            result[1] = noFileValue;
            result[2] = proceedingValue;
            result[3] = noAnswerValue;
            result[4] = busyValue;
            result[5] = sendingValue;
            result[6] = noFaxValue;
            result[7] = sentValue;
            result[8] = failedValue;
            return result;
        }
        
        /// <summary>
        /// Returns a new array on every call holding the same shared instances, so values()[7] is
        /// the very object SENT returns and values().Length is 9.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTableAttribute(15)]
        public static global::de.cyteren.integration.uci.java.v30.values.FaxState[] values() {
            return ((global::de.cyteren.integration.uci.java.v30.values.FaxState[])(allValues.Clone()));
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] {
                global::IKVM.Attributes.Modifiers.Mandated})]
        #pragma warning restore 1591
        [global::IKVM.Attributes.LineNumberTableAttribute(15)]
        public static global::de.cyteren.integration.uci.java.v30.values.FaxState valueOf(string name) {
            // Delegates to java.lang.Enum.valueOf with this class's Class object, which matches
            // the exact constant name: valueOf("BUSY") gives busyValue, while "busy" or an unknown
            // name throws IllegalArgumentException and a null name throws NullPointerException.
            return ((global::de.cyteren.integration.uci.java.v30.values.FaxState)(global::java.lang.Enum.valueOf(IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.FaxState>.Value, name)));
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159,
                161,
                240,
                69,
                240,
                69,
                240,
                69,
                240,
                69,
                240,
                69,
                240,
                69,
                240,
                69,
                240,
                69,
                240,
                20})]
        static FaxState() {
            // Each name string equals its property name and each ordinal its position; valueOf and
            // name() depend on these strings, so changing one here changes which lookups succeed.
            waitingValue = new FaxState("WAITING", 0);
            noFileValue = new FaxState("NOFILE", 1);
            proceedingValue = new FaxState("PROCEEDING", 2);
            noAnswerValue = new FaxState("NOANSWER", 3);
            busyValue = new FaxState("BUSY", 4);
            sendingValue = new FaxState("SENDING", 5);
            noFaxValue = new FaxState("NOFAX", 6);
            sentValue = new FaxState("SENT", 7);
            failedValue = new FaxState("FAILED", 8);
            // Must stay the last step, since createValues reads the fields as they are now.
            allValues = global::de.cyteren.integration.uci.java.v30.values.FaxState.createValues();
        }

        #pragma warning disable 1591
        /// <summary>
        /// Exposes the constant to .NET code. The getter is hidden from the Java view, where the
        /// field above stands in for it; each call returns the same instance, so comparing by
        /// reference is enough.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FaxState WAITING {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return waitingValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FaxState NOFILE {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return noFileValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FaxState PROCEEDING {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return proceedingValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FaxState NOANSWER {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return noAnswerValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FaxState BUSY {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return busyValue;
            }
        }

        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FaxState SENDING {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return sendingValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FaxState NOFAX {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return noFaxValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FaxState SENT {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return sentValue;
            }
        }
        
        #pragma warning disable 1591
        /// <summary>
        /// Same single-instance rule as the other getters; FAILED is ordinal 8.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.FaxState FAILED {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return failedValue;
            }
        }

        #pragma warning disable 1591
        /// <summary>
        /// .NET-only mirror of the constants, hidden from Java. Members are numbered from 0 in
        /// declaration order, so __Enum.SENDING is 5, the same as SENDING.ordinal(); that match
        /// holds only while both lists keep the same order.
        /// </summary>
        [global::System.Serializable]
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public enum __Enum {
            
            WAITING,
            
            NOFILE,
            
            PROCEEDING,
            
            NOANSWER,
            
            BUSY,
            
            SENDING,
            
            NOFAX,
            
            SENT,
            
            /// <summary>
            /// 8, the same as FAILED's ordinal.
            /// </summary>
            FAILED,
        }
    }
}
