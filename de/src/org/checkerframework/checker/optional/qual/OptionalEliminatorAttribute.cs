/*
 * Exposes the Java annotation OptionalEliminator as a .NET attribute with no elements; both
 * constructors bind the annotation type through the parameterless one.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.optional.qual
{
    /// <summary>
    /// The usage mask 64 is the Method flag alone, and Final records the Java final modifier.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.optional.qual.OptionalEliminator"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)64)]
    public sealed class OptionalEliminatorAttribute : global::ikvm.@internal.AnnotationAttributeBase, OptionalEliminator
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public OptionalEliminatorAttribute(object[] a)
            : this()
        {
            // Loads the array's element data once this() has bound the annotation type.
            setDefinition(a);
        }
        
        public OptionalEliminatorAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.optional.qual.OptionalEliminator>.Value)
        {
        }
    }
}
