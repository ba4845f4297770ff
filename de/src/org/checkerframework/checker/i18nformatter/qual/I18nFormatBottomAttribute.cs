/*
 * Exposes the Java annotation I18nFormatBottom as a .NET attribute with no elements; both
 * constructors bind the annotation type, and the array one also passes its data to setDefinition.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.i18nformatter.qual
{
    /// <summary>
    /// Final records the Java final modifier; the usage mask 0 sets no AttributeTargets flag.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.i18nformatter.qual.I18nFormatBottom"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)0)]
    public sealed class I18nFormatBottomAttribute : global::ikvm.@internal.AnnotationAttributeBase, I18nFormatBottom
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public I18nFormatBottomAttribute(object[] a)
            : this()
        {
            setDefinition(a);
        }
        
        // Every instance passes through this constructor, so the base always knows its annotation
        // type first.
        public I18nFormatBottomAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.i18nformatter.qual.I18nFormatBottom>.Value)
        {
        }
    }
}
