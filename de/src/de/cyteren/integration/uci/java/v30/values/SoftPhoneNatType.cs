/*
 * Enumerates three NAT handling choices for a soft phone, each pairing a Java enum name with a
 * separate configuration string exposed by getValue. The static constructor creates DEFAULT, YES
 * and NO with ordinals 0 to 2 and then fills allValues. values() copies allValues, and valueOf
 * searches it by name.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
    [global::System.Serializable]
    public sealed class SoftPhoneNatType : global::java.lang.Enum
    {
        internal static SoftPhoneNatType defaultConstant;
        internal static SoftPhoneNatType yesConstant;
        internal static SoftPhoneNatType noConstant;

        /// <summary>
        /// This is the text returned by getValue, and it differs from the enum name. For example,
        /// YES carries "force_rport,comedia" while its name() is "YES".
        /// </summary>
        private readonly string value;

        private static SoftPhoneNatType[] allValues;

        private SoftPhoneNatType(string name, int ordinal, string value) : base(name, ordinal)
        {
            this.value = value;
        }

        private static SoftPhoneNatType[] createValues()
        {
            return new SoftPhoneNatType[] { defaultConstant, yesConstant, noConstant };
        }

        public static SoftPhoneNatType[] values()
        {
            return (SoftPhoneNatType[])allValues.Clone();
        }

        public static SoftPhoneNatType valueOf(string name)
        {
            return (SoftPhoneNatType)global::java.lang.Enum.valueOf(global::IKVM.Runtime.ClassLiteral<SoftPhoneNatType>.Value, name);
        }

        public string getValue()
        {
            return value;
        }

        static SoftPhoneNatType()
        {
            // DEFAULT carries an empty string, so callers reading getValue receive "" rather than
            // null.
            defaultConstant = new SoftPhoneNatType("DEFAULT", 0, "");
            yesConstant = new SoftPhoneNatType("YES", 1, "force_rport,comedia");
            noConstant = new SoftPhoneNatType("NO", 2, "no");
            // This must follow the three assignments so that the array holds real instances.
            allValues = createValues();
        }

        public static SoftPhoneNatType DEFAULT
        {
            [global::IKVM.Attributes.HideFromJava]
            get { return defaultConstant; }
        }

        public static SoftPhoneNatType YES
        {
            [global::IKVM.Attributes.HideFromJava]
            get { return yesConstant; }
        }

        public static SoftPhoneNatType NO
        {
            [global::IKVM.Attributes.HideFromJava]
            get { return noConstant; }
        }

        [global::System.Serializable]
        [global::IKVM.Attributes.HideFromJava]
        public enum __Enum
        {
            /// <summary>
            /// (int)__Enum.NO is 2, matching the ordinal given to noConstant.
            /// </summary>
            DEFAULT,
            YES,
            NO,
        }
    }
}
