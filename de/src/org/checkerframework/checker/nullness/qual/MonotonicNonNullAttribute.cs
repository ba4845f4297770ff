/*
 * Exposes the Java annotation MonotonicNonNull as a .NET attribute with no elements; both
 * constructors bind the annotation type, and the array one also hands its data to setDefinition.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.nullness.qual
{
    /// <summary>
    /// Final records the Java final modifier; the usage mask 0 sets no AttributeTargets flag.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.nullness.qual.MonotonicNonNull"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)0)]
    public sealed class MonotonicNonNullAttribute : global::ikvm.@internal.AnnotationAttributeBase, MonotonicNonNull
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public MonotonicNonNullAttribute(object[] a)
            : this()
        {
            setDefinition(a);
        }
        
        // Each instance passes through here, so the base receives the class object first.
        public MonotonicNonNullAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.nullness.qual.MonotonicNonNull>.Value)
        {
        }
    }
}
