/*
 * Exposes the Java annotation NotOnlyInitialized as a .NET attribute with no elements; both
 * constructors bind the annotation type through the parameterless one.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.initialization.qual
{
    /// <summary>
    /// The usage mask 256 is the Field flag alone, and Final records the Java final modifier.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.initialization.qual.NotOnlyInitialized"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)256)]
    public sealed class NotOnlyInitializedAttribute : global::ikvm.@internal.AnnotationAttributeBase, NotOnlyInitialized
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public NotOnlyInitializedAttribute(object[] a)
            : this()
        {
            // Loads the array's element data after this() has bound the annotation type.
            setDefinition(a);
        }
        
        public NotOnlyInitializedAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.initialization.qual.NotOnlyInitialized>.Value)
        {
        }
    }
}
