/*
 * Exposes the Java annotation UnknownFormat as a .NET attribute with no elements; its constructors
 * only bind the annotation type and, on the array path, store the data with setDefinition.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.formatter.qual
{
    /// <summary>
    /// Final carries the Java final modifier; the usage mask 0 sets no AttributeTargets flag.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.formatter.qual.UnknownFormat"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)0)]
    public sealed class UnknownFormatAttribute : global::ikvm.@internal.AnnotationAttributeBase, UnknownFormat
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public UnknownFormatAttribute(object[] a)
            : this()
        {
            setDefinition(a);
        }
        
        public UnknownFormatAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.formatter.qual.UnknownFormat>.Value)
        {
        }
    }
}
