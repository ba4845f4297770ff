/*
 * Exposes the Java annotation Initialized as a .NET attribute with no elements; its constructors
 * bind the annotation type and, on the array path, pass the data to setDefinition.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.initialization.qual
{
    /// <summary>
    /// Final carries the Java final modifier; the usage mask 0 sets no target flag.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.initialization.qual.Initialized"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)0)]
    public sealed class InitializedAttribute : global::ikvm.@internal.AnnotationAttributeBase, Initialized
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public InitializedAttribute(object[] a)
            : this()
        {
            setDefinition(a);
        }
        
        // The base gets the Initialized class object here before any element data arrives.
        public InitializedAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.initialization.qual.Initialized>.Value)
        {
        }
    }
}
