/*
 * Exposes the Java annotation Localized as a .NET attribute with no elements; its constructors
 * only bind the annotation type and, on the array path, store the given data.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.i18n.qual
{
    /// <summary>
    /// Final carries the Java final modifier; the usage mask 0 sets no target flag.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.i18n.qual.Localized"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)0)]
    public sealed class LocalizedAttribute : global::ikvm.@internal.AnnotationAttributeBase, Localized
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public LocalizedAttribute(object[] a)
            : this()
        {
            setDefinition(a);
        }
        
        // The base receives the Localized class object here, ahead of any data.
        public LocalizedAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.i18n.qual.Localized>.Value)
        {
        }
    }
}
