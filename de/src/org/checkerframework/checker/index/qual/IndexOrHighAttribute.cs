/*
 * Exposes the Java annotation IndexOrHigh with a single string-array element "value"; the typed
 * constructor stores it with setValue, and value() reads the same key back and casts it to
 * String[].
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.index.qual
{
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.index.qual.IndexOrHigh"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)0)]
    public sealed class IndexOrHighAttribute : global::ikvm.@internal.AnnotationAttributeBase, IndexOrHigh
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public IndexOrHighAttribute(object[] a)
            : this()
        {
            setDefinition(a);
        }

        // Private, so the attribute is built from a raw array or from a value array, and both of
        // those chain here.
        private IndexOrHighAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.index.qual.IndexOrHigh>.Value)
        {
        }
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public IndexOrHighAttribute(global::System.String[] value)
            : this()
        {
            setValue("value", value);
        }

        global::System.String[] IndexOrHigh.value()
        {
            // The cast throws InvalidCastException if the stored object is not a String array;
            // null passes through as null.
            return (global::System.String[])getValue("value");
        }
    }
}
