/*
 * Defines four soft-phone configuration keys as Java-style enum instances, each carrying the
 * java.lang.Class its value should have: String for sipUserId, sipPassword and sipIP, and Integer
 * for sipPort. The static constructor creates the four instances in ordinal order and then
 * snapshots them into allValues. values() hands out copies of that snapshot, and valueOf looks a
 * key up by name through java.lang.Enum.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
    [global::System.Serializable]
    public sealed class SoftPhoneConfigProperties : global::java.lang.Enum
    {
        internal static SoftPhoneConfigProperties sipUserIdConstant;
        internal static SoftPhoneConfigProperties sipPasswordConstant;
        internal static SoftPhoneConfigProperties sipIPConstant;
        internal static SoftPhoneConfigProperties sipPortConstant;

        /// <summary>
        /// Class expected for the value stored under this key. It is set once in the constructor
        /// and returned unchanged by getType.
        /// </summary>
        private global::java.lang.Class type;

        private static SoftPhoneConfigProperties[] allValues;

        private SoftPhoneConfigProperties(string name, int ordinal, global::java.lang.Class type) : base(name, ordinal)
        {
            this.type = type;
        }

        private static SoftPhoneConfigProperties[] createValues()
        {
            // The position in this array equals each constant's ordinal, so sipIPConstant sits at
            // index 2.
            return new SoftPhoneConfigProperties[] { sipUserIdConstant, sipPasswordConstant, sipIPConstant, sipPortConstant };
        }

        public static SoftPhoneConfigProperties[] values()
        {
            // Returns a fresh copy on each call, so a caller that overwrites an element cannot
            // change what later callers see.
            return (SoftPhoneConfigProperties[])allValues.Clone();
        }

        public static SoftPhoneConfigProperties valueOf(string name)
        {
            // The name match is exact and case-sensitive against the constructor strings.
            // "sipPort" finds sipPortConstant, but "SipPort" makes java.lang.Enum.valueOf throw.
            return (SoftPhoneConfigProperties)global::java.lang.Enum.valueOf(global::IKVM.Runtime.ClassLiteral<SoftPhoneConfigProperties>.Value, name);
        }

        public global::java.lang.Class getType()
        {
            return type;
        }

        static SoftPhoneConfigProperties()
        {
            sipUserIdConstant = new SoftPhoneConfigProperties("sipUserId", 0, global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
            sipPasswordConstant = new SoftPhoneConfigProperties("sipPassword", 1, global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
            sipIPConstant = new SoftPhoneConfigProperties("sipIP", 2, global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
            sipPortConstant = new SoftPhoneConfigProperties("sipPort", 3, global::IKVM.Runtime.ClassLiteral<global::java.lang.Integer>.Value);
            // This must run after the four assignments above, or createValues would put nulls into
            // allValues.
            allValues = createValues();
        }

        public static SoftPhoneConfigProperties sipUserId
        {
            [global::IKVM.Attributes.HideFromJava]
            get { return sipUserIdConstant; }
        }

        public static SoftPhoneConfigProperties sipPassword
        {
            [global::IKVM.Attributes.HideFromJava]
            get { return sipPasswordConstant; }
        }

        public static SoftPhoneConfigProperties sipIP
        {
            [global::IKVM.Attributes.HideFromJava]
            get { return sipIPConstant; }
        }

        public static SoftPhoneConfigProperties sipPort
        {
            [global::IKVM.Attributes.HideFromJava]
            get { return sipPortConstant; }
        }

        [global::System.Serializable]
        [global::IKVM.Attributes.HideFromJava]
        public enum __Enum
        {
            /// <summary>
            /// These are declared in ordinal order, so (int)__Enum.sipPort is 3, the same as
            /// sipPortConstant's ordinal.
            /// </summary>
            sipUserId,
            sipPassword,
            sipIP,
            sipPort,
        }
    }
}
