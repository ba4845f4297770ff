/*
 * Exposes the Java annotation MayReleaseLocks as a .NET attribute with no elements; its
 * constructors bind the annotation type and, on the array path, store the data.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.@lock.qual
{
    /// <summary>
    /// The usage mask 96 combines the Constructor and Method flags.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.lock.qual.MayReleaseLocks"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)96)]
    public sealed class MayReleaseLocksAttribute : global::ikvm.@internal.AnnotationAttributeBase, MayReleaseLocks
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public MayReleaseLocksAttribute(object[] a)
            : this()
        {
            setDefinition(a);
        }
        
        // The namespace segment is written @lock because lock is a C# keyword.
        public MayReleaseLocksAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.@lock.qual.MayReleaseLocks>.Value)
        {
        }
    }
}
