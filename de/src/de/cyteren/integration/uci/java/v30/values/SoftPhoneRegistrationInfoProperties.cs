/*
 * Defines a single-member Java-style enum naming the key sipUserId, whose value class is String.
 * The static constructor builds that one instance at ordinal 0 and stores it in allValues. As a
 * result, values() always returns a one-element copy, and valueOf accepts only the exact name
 * "sipUserId".
 */
namespace de.cyteren.integration.uci.java.v30.values
{
    [global::System.Serializable]
    public sealed class SoftPhoneRegistrationInfoProperties : global::java.lang.Enum
    {
        internal static SoftPhoneRegistrationInfoProperties sipUserIdConstant;

        /// <summary>
        /// Expected value class for the key. It is String for the only member.
        /// </summary>
        private global::java.lang.Class type;

        private static SoftPhoneRegistrationInfoProperties[] allValues;

        private SoftPhoneRegistrationInfoProperties(string name, int ordinal, global::java.lang.Class type) : base(name, ordinal)
        {
            this.type = type;
        }

        private static SoftPhoneRegistrationInfoProperties[] createValues()
        {
            return new SoftPhoneRegistrationInfoProperties[] { sipUserIdConstant };
        }

        public static SoftPhoneRegistrationInfoProperties[] values()
        {
            // Cloning keeps the shared one-element array from being altered through a returned
            // reference.
            return (SoftPhoneRegistrationInfoProperties[])allValues.Clone();
        }

        public static SoftPhoneRegistrationInfoProperties valueOf(string name)
        {
            return (SoftPhoneRegistrationInfoProperties)global::java.lang.Enum.valueOf(global::IKVM.Runtime.ClassLiteral<SoftPhoneRegistrationInfoProperties>.Value, name);
        }

        public global::java.lang.Class getType()
        {
            return type;
        }

        static SoftPhoneRegistrationInfoProperties()
        {
            sipUserIdConstant = new SoftPhoneRegistrationInfoProperties("sipUserId", 0, global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
            // This runs after the assignment above, so the array holds the instance rather than
            // null.
            allValues = createValues();
        }

        public static SoftPhoneRegistrationInfoProperties sipUserId
        {
            [global::IKVM.Attributes.HideFromJava]
            get { return sipUserIdConstant; }
        }

        [global::System.Serializable]
        [global::IKVM.Attributes.HideFromJava]
        public enum __Enum
        {
            /// <summary>
            /// (int)__Enum.sipUserId is 0, equal to the instance's ordinal.
            /// </summary>
            sipUserId,
        }
    }
}
