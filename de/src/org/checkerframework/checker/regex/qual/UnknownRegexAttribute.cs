/*
 * Exposes the Java annotation UnknownRegex as a .NET attribute with no elements; both constructors
 * bind the annotation type, and the array one also loads its data.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.regex.qual
{
    /// <summary>
    /// Final records the Java final modifier; the usage mask 0 sets no AttributeTargets flag.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.regex.qual.UnknownRegex"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)0)]
    public sealed class UnknownRegexAttribute : global::ikvm.@internal.AnnotationAttributeBase, UnknownRegex
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public UnknownRegexAttribute(object[] a)
            : this()
        {
            // Runs after this(), so the annotation type is already bound.
            setDefinition(a);
        }
        
        public UnknownRegexAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.regex.qual.UnknownRegex>.Value)
        {
        }
    }
}
