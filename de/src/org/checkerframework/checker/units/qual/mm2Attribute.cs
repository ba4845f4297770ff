/*
 * Exposes the Java annotation mm2 as a .NET attribute with no elements; both constructors bind the
 * annotation type through the parameterless one.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.units.qual
{
    /// <summary>
    /// Final records the Java final modifier; the usage mask 0 sets no target flag.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.units.qual.mm2"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)0)]
    public sealed class mm2Attribute : global::ikvm.@internal.AnnotationAttributeBase, mm2
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public mm2Attribute(object[] a)
            : this()
        {
            // Loads the array's element data after the annotation type is bound.
            setDefinition(a);
        }
        
        public mm2Attribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.units.qual.mm2>.Value)
        {
        }
    }
}
