/*
 * Defines ForwardType as a Java-style enum of nine bare constants, NONE through BL_BACK, with no
 * data beyond the name and ordinal java.lang.Enum keeps. The static constructor creates each one
 * in ordinal order and then copies them into the private allValues array, which values() clones
 * for callers. Constants are reached through the static properties or by exact name through
 * valueOf, and the nested __Enum gives .NET code the same names with the same numbers.
 */
namespace de.cyteren.integration.uci.java.v30.values {
    #pragma warning disable 1591
    // Sealed with a private constructor, so these nine are the only ForwardType instances.
    [System.Serializable]
    #pragma warning restore 1591
    [global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/ForwardType;>;")]
    [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public))]
    public sealed class ForwardType : global::java.lang.Enum {
        
        /// <summary>
        /// NONE, ordinal 0, the first value. Internal in C#, but the ModifiersAttribute presents it
        /// to Java as a public static final enum constant.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.ForwardType noneValue;

        /// <summary>
        /// CFI, ordinal 1.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.ForwardType cfiValue;
        
        /// <summary>
        /// CFU, ordinal 2.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.ForwardType cfuValue;
        
        /// <summary>
        /// CFB, ordinal 3.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.ForwardType cfbValue;
        
        /// <summary>
        /// CFNR, ordinal 4.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.ForwardType cfnrValue;
        
        /// <summary>
        /// PICKUP, ordinal 5.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.ForwardType pickupValue;
        
        /// <summary>
        /// BLINDTRANSFER, ordinal 6; its name has no underscore.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.ForwardType blindTransferValue;
        
        /// <summary>
        /// TRANSFER, ordinal 7.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.ForwardType transferValue;
        
        /// <summary>
        /// BL_BACK, ordinal 8, the last. Its name keeps the underscore while the field is named
        /// blBackValue.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        internal static global::de.cyteren.integration.uci.java.v30.values.ForwardType blBackValue;
        
        /// <summary>
        /// All nine constants in ordinal order, filled once at the end of the static constructor
        /// and handed out only as clones.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic))]
        private static global::de.cyteren.integration.uci.java.v30.values.ForwardType[] allValues;
        
        /// <summary>
        /// Empty by design; calling it forces the explicit static constructor to run first, so all
        /// constants and allValues are set afterwards.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void TriggerStaticInit() {
        }
        
        #pragma warning disable 1591
        /// <summary>
        /// Private, so only the static constructor makes instances. name and ordinal go straight to
        /// java.lang.Enum, which uses them for name(), toString(), ordinal() and compareTo;
        /// compareTo orders constants by ordinal, so NONE comes before every other value.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("()V")]
        [global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] {
                global::IKVM.Attributes.Modifiers.Synthetic,
                global::IKVM.Attributes.Modifiers.Synthetic})]
        #pragma warning restore 1591
        [global::IKVM.Attributes.LineNumberTableAttribute(15)]
        private ForwardType(string name, int ordinal) :
                base(name, ordinal) {
            // Keeps the new instance reachable until the constructor ends; it changes no state.
            global::System.GC.KeepAlive(this);
        }
        
        #pragma warning disable 1591
        /// <summary>
        /// Copies the backing fields into a new array at the index equal to each ordinal. It reads
        /// the fields at call time, so run too early it would store null for any constant not yet
        /// created.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic))]
        #pragma warning restore 1591
        [global::IKVM.Attributes.LineNumberTableAttribute(15)]
        private static global::de.cyteren.integration.uci.java.v30.values.ForwardType[] createValues() {
            // Length 9, one slot per constant; a new constant needs a longer array and a slot
            // here.
            global::de.cyteren.integration.uci.java.v30.values.ForwardType[] result = new global::de.cyteren.integration.uci.java.v30.values.ForwardType[9];
            result[0] = global::de.cyteren.integration.uci.java.v30.values.ForwardType.noneValue;
            result[1] = global::de.cyteren.integration.uci.java.v30.values.ForwardType.cfiValue;
            result[2] = global::de.cyteren.integration.uci.java.v30.values.ForwardType.cfuValue;
            result[3] = global::de.cyteren.integration.uci.java.v30.values.ForwardType.cfbValue;
            result[4] = global::de.cyteren.integration.uci.java.v30.values.ForwardType.cfnrValue;
            result[5] = global::de.cyteren.integration.uci.java.v30.values.ForwardType.pickupValue;
            result[6] = global::de.cyteren.integration.uci.java.v30.values.ForwardType.blindTransferValue;
            result[7] = global::de.cyteren.integration.uci.java.v30.values.ForwardType.transferValue;
            result[8] = global::de.cyteren.integration.uci.java.v30.values.ForwardType.blBackValue;
            return result;
        }
        
        /// <summary>
        /// Returns a fresh array on each call with the same shared instances; values()[0] is NONE,
        /// values()[8] is BL_BACK, and values().Length is 9.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTableAttribute(15)]
        public static global::de.cyteren.integration.uci.java.v30.values.ForwardType[] values() {
            return ((global::de.cyteren.integration.uci.java.v30.values.ForwardType[])(allValues.Clone()));
        }
        
        #pragma warning disable 1591
        /// <summary>
        /// Looks a constant up by its exact name through java.lang.Enum.valueOf. valueOf("BL_BACK")
        /// returns blBackValue, but "BLBACK" or "bl_back" throws IllegalArgumentException; a null
        /// name throws NullPointerException.
        /// </summary>
        [global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] {
                global::IKVM.Attributes.Modifiers.Mandated})]
        #pragma warning restore 1591
        [global::IKVM.Attributes.LineNumberTableAttribute(15)]
        public static global::de.cyteren.integration.uci.java.v30.values.ForwardType valueOf(string name) {
            return ((global::de.cyteren.integration.uci.java.v30.values.ForwardType)(global::java.lang.Enum.valueOf(IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.ForwardType>.Value, name)));
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159,
                161,
                208,
                208,
                208,
                208,
                208,
                208,
                208,
                208,
                240,
                28})]
        static ForwardType() {
            // Each name string is the property name, and each ordinal the position; the strings
            // are what valueOf and name() match, so renaming one here changes which lookups
            // succeed.
            noneValue = new ForwardType("NONE", 0);
            cfiValue = new ForwardType("CFI", 1);
            cfuValue = new ForwardType("CFU", 2);
            cfbValue = new ForwardType("CFB", 3);
            cfnrValue = new ForwardType("CFNR", 4);
            pickupValue = new ForwardType("PICKUP", 5);
            blindTransferValue = new ForwardType("BLINDTRANSFER", 6);
            transferValue = new ForwardType("TRANSFER", 7);
            blBackValue = new ForwardType("BL_BACK", 8);
            // Must stay after all nine assignments, since createValues copies the fields as they
            // are now.
            allValues = global::de.cyteren.integration.uci.java.v30.values.ForwardType.createValues();
        }
        
        #pragma warning disable 1591
        /// <summary>
        /// Exposes NONE to .NET code; the getter is hidden from Java, which sees the field instead,
        /// and every call returns the same instance, so reference comparison works.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.ForwardType NONE {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return noneValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.ForwardType CFI {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return cfiValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.ForwardType CFU {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return cfuValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.ForwardType CFB {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return cfbValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.ForwardType CFNR {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return cfnrValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.ForwardType PICKUP {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return pickupValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.ForwardType BLINDTRANSFER {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return blindTransferValue;
            }
        }
        
        #pragma warning disable 1591
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.ForwardType TRANSFER {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return transferValue;
            }
        }
        
        #pragma warning disable 1591
        /// <summary>
        /// BL_BACK, ordinal 8, the same object as values()[8] and valueOf("BL_BACK").
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum))]
        #pragma warning restore 1591
        public static global::de.cyteren.integration.uci.java.v30.values.ForwardType BL_BACK {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get {
                return blBackValue;
            }
        }

        #pragma warning disable 1591
        /// <summary>
        /// .NET-only mirror of the nine names, hidden from Java. Members are numbered from 0 in
        /// declaration order, so __Enum.NONE is 0 and __Enum.BL_BACK is 8, matching the ordinals
        /// only while both lists keep the same order.
        /// </summary>
        [global::System.Serializable]
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public enum __Enum {
            
            NONE,
            
            CFI,
            
            CFU,
            
            CFB,
            
            CFNR,
            
            PICKUP,
            
            BLINDTRANSFER,
            
            TRANSFER,
            
            /// <summary>
            /// 8, the same as BL_BACK's ordinal.
            /// </summary>
            BL_BACK,
        }
    }
}
