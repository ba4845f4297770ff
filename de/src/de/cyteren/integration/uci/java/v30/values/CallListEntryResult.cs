/*
 * Defines seven Java-style enum constants naming call list entry results: ANSWERED, MISSED, BOTH,
 * WITH_COMMENT, CALLED_BACK, WITHOUT_COMMENT and NOT_CALLED_BACK. Unlike the property enums, the
 * constants carry no data of their own beyond a name and an ordinal. The static constructor
 * creates them in order and then copies them into a private array, which values() clones.
 * valueOf() resolves exact names, and the nested __Enum mirrors the same names in the same order.
 */
namespace de.cyteren.integration.uci.java.v30.values {
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
    [global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/CallListEntryResult;>;")]
    [global::System.Serializable]
    public sealed class CallListEntryResult : global::java.lang.Enum {
        
        /// <summary>
        /// Ordinal 0, named "ANSWERED". It is assigned once in the static constructor and returned
        /// by the ANSWERED property.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryResult answeredValue;
        
        /// <summary>
        /// Ordinal 1, named "MISSED".
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryResult missedValue;
        
        /// <summary>
        /// Ordinal 2, named "BOTH".
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryResult bothValue;
        
        /// <summary>
        /// Ordinal 3, named "WITH_COMMENT". The Java name keeps its underscore, so valueOf needs
        /// "WITH_COMMENT" exactly.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryResult withCommentValue;
        
        /// <summary>
        /// Ordinal 4, named "CALLED_BACK".
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryResult calledBackValue;
        
        /// <summary>
        /// Ordinal 5, named "WITHOUT_COMMENT".
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryResult withoutCommentValue;
        
        /// <summary>
        /// Ordinal 6, named "NOT_CALLED_BACK", the last constant. values() therefore returns seven
        /// elements.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static readonly de.cyteren.integration.uci.java.v30.values.CallListEntryResult notCalledBackValue;
        
        /// <summary>
        /// Holds the seven constants in ordinal order. It is set once, at the end of the static
        /// constructor, and only clones of it leave the class.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        private static de.cyteren.integration.uci.java.v30.values.CallListEntryResult[] allValues;
        
        /// <summary>
        /// Has an empty body. Calling it makes the runtime run the static constructor first, so all
        /// seven constants exist once it returns.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName()]
        public static void ensureInitialized() {
        }
        
        /// <summary>
        /// Private, so only the static constructor creates instances. The constructor stores
        /// nothing itself; name and ordinal go to the java.lang.Enum base.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("()V")]
        [global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] {
                global::IKVM.Attributes.Modifiers.Synthetic,
                global::IKVM.Attributes.Modifiers.Synthetic})]
        [global::IKVM.Attributes.LineNumberTable(15)]
        private CallListEntryResult(string name, int ordinal) : 
                base(name, ordinal) {
            // Keeps this instance reachable until this point in the constructor. It has no other
            // effect.
            global::System.GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Builds a new array of the seven constant fields, where index i holds the constant with
        /// ordinal i; index 3, for example, holds WITH_COMMENT. It must run after every field is
        /// assigned, or the array would contain nulls.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
        [global::IKVM.Attributes.LineNumberTable(15)]
        private static de.cyteren.integration.uci.java.v30.values.CallListEntryResult[] createValues() {
            return new de.cyteren.integration.uci.java.v30.values.CallListEntryResult[] {
                    de.cyteren.integration.uci.java.v30.values.CallListEntryResult.answeredValue,
                    de.cyteren.integration.uci.java.v30.values.CallListEntryResult.missedValue,
                    de.cyteren.integration.uci.java.v30.values.CallListEntryResult.bothValue,
                    de.cyteren.integration.uci.java.v30.values.CallListEntryResult.withCommentValue,
                    de.cyteren.integration.uci.java.v30.values.CallListEntryResult.calledBackValue,
                    de.cyteren.integration.uci.java.v30.values.CallListEntryResult.withoutCommentValue,
                    de.cyteren.integration.uci.java.v30.values.CallListEntryResult.notCalledBackValue};
        }
        
        /// <summary>
        /// Returns a new shallow copy of allValues on each call. The seven elements are the shared
        /// constant instances, and changes to the returned array do not reach allValues.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(15)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryResult[] values() {
            return ((de.cyteren.integration.uci.java.v30.values.CallListEntryResult[])(de.cyteren.integration.uci.java.v30.values.CallListEntryResult.allValues.Clone()));
        }
        
        /// <summary>
        /// Resolves a constant through java.lang.Enum.valueOf with this class's Class object. Names
        /// must match exactly: "NOT_CALLED_BACK" returns that constant, while "notCalledBack" or
        /// "NOT CALLED BACK" throws IllegalArgumentException, and null throws NullPointerException.
        /// </summary>
        [global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] {
                global::IKVM.Attributes.Modifiers.Mandated})]
        [global::IKVM.Attributes.LineNumberTable(15)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryResult valueOf(string name) {
            return ((de.cyteren.integration.uci.java.v30.values.CallListEntryResult)(object)global::java.lang.Enum.valueOf(((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<de.cyteren.integration.uci.java.v30.values.CallListEntryResult>.Value), name));
        }
        
        /// <summary>
        /// Creates the constants with ordinals 0 through 6 in declaration order and builds
        /// allValues last. A new constant needs the next ordinal, creation before the allValues
        /// line, and matching entries in createValues(), the properties and __Enum.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
                159,
                159,
                176,
                176,
                176,
                176,
                176,
                176,
                240,
                44})]
        static CallListEntryResult() {
            // The first constant created gets ordinal 0, and its index in createValues() matches.
            de.cyteren.integration.uci.java.v30.values.CallListEntryResult.answeredValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryResult("ANSWERED", 0);
            de.cyteren.integration.uci.java.v30.values.CallListEntryResult.missedValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryResult("MISSED", 1);
            de.cyteren.integration.uci.java.v30.values.CallListEntryResult.bothValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryResult("BOTH", 2);
            de.cyteren.integration.uci.java.v30.values.CallListEntryResult.withCommentValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryResult("WITH_COMMENT", 3);
            de.cyteren.integration.uci.java.v30.values.CallListEntryResult.calledBackValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryResult("CALLED_BACK", 4);
            de.cyteren.integration.uci.java.v30.values.CallListEntryResult.withoutCommentValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryResult("WITHOUT_COMMENT", 5);
            de.cyteren.integration.uci.java.v30.values.CallListEntryResult.notCalledBackValue = new de.cyteren.integration.uci.java.v30.values.CallListEntryResult("NOT_CALLED_BACK", 6);
            // Runs only after all seven fields are set, so the snapshot holds no nulls.
            de.cyteren.integration.uci.java.v30.values.CallListEntryResult.allValues = de.cyteren.integration.uci.java.v30.values.CallListEntryResult.createValues();
        }
        
        /// <summary>
        /// Returns the same ANSWERED instance each time. The getter is marked HideFromJava, as are
        /// all seven constant getters in this class.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryResult ANSWERED {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryResult.answeredValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryResult MISSED {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryResult.missedValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryResult BOTH {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryResult.bothValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryResult WITH_COMMENT {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryResult.withCommentValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryResult CALLED_BACK {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryResult.calledBackValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryResult WITHOUT_COMMENT {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryResult.withoutCommentValue;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static de.cyteren.integration.uci.java.v30.values.CallListEntryResult NOT_CALLED_BACK {
            [global::IKVM.Attributes.HideFromJava()]
            get {
                return de.cyteren.integration.uci.java.v30.values.CallListEntryResult.notCalledBackValue;
            }
        }
        
        /// <summary>
        /// A .NET enum with the same seven names in the same order. C# numbers its members from 0,
        /// so each member's value equals the matching constant's ordinal; for example, BOTH is 2.
        /// </summary>
        [global::System.Serializable()]
        [global::IKVM.Attributes.HideFromJava()]
        public enum __Enum {
            
            ANSWERED,
            
            MISSED,
            
            BOTH,
            
            WITH_COMMENT,
            
            CALLED_BACK,
            
            WITHOUT_COMMENT,
            
            /// <summary>
            /// Value 6, matching NOT_CALLED_BACK.ordinal(). The order of the members here must stay
            /// in step with the constants for the numbers to keep matching.
            /// </summary>
            NOT_CALLED_BACK,
        }
    }
}
