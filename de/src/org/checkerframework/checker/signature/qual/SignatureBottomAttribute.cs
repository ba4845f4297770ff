/*
 * Exposes the Java annotation SignatureBottom as a .NET attribute with no elements; its
 * constructors bind the annotation type and, on the array path, pass the data to setDefinition.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.signature.qual
{
    /// <summary>
    /// Final carries the Java final modifier; the usage mask 0 sets no target flag.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.signature.qual.SignatureBottom"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)0)]
    public sealed class SignatureBottomAttribute : global::ikvm.@internal.AnnotationAttributeBase, SignatureBottom
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public SignatureBottomAttribute(object[] a)
            : this()
        {
            setDefinition(a);
        }
        
        // Every instance reaches the base through here with the SignatureBottom class object.
        public SignatureBottomAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.signature.qual.SignatureBottom>.Value)
        {
        }
    }
}
