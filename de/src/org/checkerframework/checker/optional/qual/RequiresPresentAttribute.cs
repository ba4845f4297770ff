/*
 * Exposes the Java annotation RequiresPresent with one string-array element "value". The typed
 * constructor stores it with setValue, the array constructor loads raw data with setDefinition,
 * and value() reads the "value" key back as String[].
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.optional.qual
{
    /// <summary>
    /// The usage mask 96 combines the Constructor and Method flags.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.optional.qual.RequiresPresent"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)96)]
    public sealed class RequiresPresentAttribute : global::ikvm.@internal.AnnotationAttributeBase, RequiresPresent
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public RequiresPresentAttribute(object[] a)
            : this()
        {
            setDefinition(a);
        }
        
        // Private, so callers must supply either raw data or a value array, and both routes chain
        // here.
        private RequiresPresentAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.optional.qual.RequiresPresent>.Value)
        {
        }
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public RequiresPresentAttribute(global::System.String[] value)
            : this()
        {
            setValue("value", value);
        }
        
        global::System.String[] RequiresPresent.value()
        {
            // The cast throws if the stored object is not a String array; null passes through.
            return (global::System.String[])getValue("value");
        }
    }
}
