/*
 * Exposes the Java annotation PolyUnit as a .NET attribute with no elements; both constructors
 * bind the annotation type, and the array one also loads its data.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.units.qual
{
    /// <summary>
    /// Final records the Java final modifier; the usage mask 0 sets no target flag.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.units.qual.PolyUnit"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)0)]
    public sealed class PolyUnitAttribute : global::ikvm.@internal.AnnotationAttributeBase, PolyUnit
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public PolyUnitAttribute(object[] a)
            : this()
        {
            setDefinition(a);
        }
        
        // The base gets the PolyUnit class object here, ahead of any data.
        public PolyUnitAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.units.qual.PolyUnit>.Value)
        {
        }
    }
}
