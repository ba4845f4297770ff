/*
 * Exposes the Java annotation PolySigned as a .NET attribute with no elements; both constructors
 * bind the annotation type through the parameterless one.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.signedness.qual
{
    /// <summary>
    /// Final records the Java final modifier; the usage mask 0 sets no AttributeTargets flag.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.signedness.qual.PolySigned"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)0)]
    public sealed class PolySignedAttribute : global::ikvm.@internal.AnnotationAttributeBase, PolySigned
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public PolySignedAttribute(object[] a)
            : this()
        {
            // Loads the array's element data after the annotation type is bound.
            setDefinition(a);
        }
        
        public PolySignedAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.signedness.qual.PolySigned>.Value)
        {
        }
    }
}
