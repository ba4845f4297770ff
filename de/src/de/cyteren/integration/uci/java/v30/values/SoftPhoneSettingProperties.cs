/*
 * Lists three soft-phone setting keys (natType, softPhoneId and codecs) as Java-style enum
 * instances, each recording String as the class of its value. Construction happens once in the
 * static constructor, in ordinal order 0 to 2, after which allValues snapshots the instances.
 * values() returns copies of that snapshot, and valueOf resolves a name through java.lang.Enum.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
    [global::System.Serializable]
    public sealed class SoftPhoneSettingProperties : global::java.lang.Enum
    {
        internal static SoftPhoneSettingProperties natTypeConstant;
        internal static SoftPhoneSettingProperties softPhoneIdConstant;
        internal static SoftPhoneSettingProperties codecsConstant;

        /// <summary>
        /// The field is named clazz, but getType is the accessor that returns it, so callers read
        /// it through getType.
        /// </summary>
        private global::java.lang.Class clazz;

        private static SoftPhoneSettingProperties[] allValues;

        private SoftPhoneSettingProperties(string name, int ordinal, global::java.lang.Class clazz) : base(name, ordinal)
        {
            this.clazz = clazz;
        }

        private static SoftPhoneSettingProperties[] createValues()
        {
            // The index equals each constant's ordinal, so codecsConstant is at index 2.
            return new SoftPhoneSettingProperties[] { natTypeConstant, softPhoneIdConstant, codecsConstant };
        }

        public static SoftPhoneSettingProperties[] values()
        {
            return (SoftPhoneSettingProperties[])allValues.Clone();
        }

        public static SoftPhoneSettingProperties valueOf(string name)
        {
            // This is an exact, case-sensitive lookup. "codecs" matches, but "CODECS" makes
            // java.lang.Enum.valueOf throw.
            return (SoftPhoneSettingProperties)global::java.lang.Enum.valueOf(global::IKVM.Runtime.ClassLiteral<SoftPhoneSettingProperties>.Value, name);
        }

        public global::java.lang.Class getType()
        {
            return clazz;
        }

        static SoftPhoneSettingProperties()
        {
            natTypeConstant = new SoftPhoneSettingProperties("natType", 0, global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
            softPhoneIdConstant = new SoftPhoneSettingProperties("softPhoneId", 1, global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
            codecsConstant = new SoftPhoneSettingProperties("codecs", 2, global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
            // This must run after all three assignments, or allValues would contain nulls.
            allValues = createValues();
        }

        public static SoftPhoneSettingProperties natType
        {
            [global::IKVM.Attributes.HideFromJava]
            get { return natTypeConstant; }
        }

        public static SoftPhoneSettingProperties softPhoneId
        {
            [global::IKVM.Attributes.HideFromJava]
            get { return softPhoneIdConstant; }
        }

        public static SoftPhoneSettingProperties codecs
        {
            [global::IKVM.Attributes.HideFromJava]
            get { return codecsConstant; }
        }

        [global::System.Serializable]
        [global::IKVM.Attributes.HideFromJava]
        public enum __Enum
        {
            /// <summary>
            /// These follow the ordinal order, so (int)__Enum.codecs is 2, equal to
            /// codecsConstant's ordinal.
            /// </summary>
            natType,
            softPhoneId,
            codecs,
        }
    }
}
