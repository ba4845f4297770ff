/*
 * Exposes the Java annotation Format, whose one element "value" holds conversion categories. Data
 * comes either as a raw array through setDefinition or as enum values through the typed
 * constructor, and value() reads the element back by the same "value" key.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.formatter.qual
{
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.formatter.qual.Format"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)0)]
    public sealed class FormatAttribute : global::ikvm.@internal.AnnotationAttributeBase, Format
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public FormatAttribute(object[] a)
            : this()
        {
            setDefinition(a);
        }
        
        // Private, so outside code must use one of the two public constructors, and both of them
        // chain here first.
        private FormatAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.formatter.qual.Format>.Value)
        {
        }
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public FormatAttribute(global::org.checkerframework.checker.formatter.qual.ConversionCategory.__Enum[] value)
            : this()
        {
            // The key string must match the one value() reads, or the two sides would not meet.
            setValue("value", value);
        }
        
        global::org.checkerframework.checker.formatter.qual.ConversionCategory[] Format.value()
        {
            return (global::org.checkerframework.checker.formatter.qual.ConversionCategory[])getValue("value");
        }
    }
}
