/*
 * Exposes the Java annotation UsesObjectEquals as a .NET attribute with no elements; both
 * constructors bind the annotation type through the parameterless one.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.interning.qual
{
    /// <summary>
    /// The usage mask 5148 combines the Class, Struct, Enum, Interface and Delegate flags.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.interning.qual.UsesObjectEquals"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)5148)]
    public sealed class UsesObjectEqualsAttribute : global::ikvm.@internal.AnnotationAttributeBase, UsesObjectEquals
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public UsesObjectEqualsAttribute(object[] a)
            : this()
        {
            // Called after this(), so the base already holds the annotation type when the data is
            // stored.
            setDefinition(a);
        }
        
        public UsesObjectEqualsAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.interning.qual.UsesObjectEquals>.Value)
        {
        }
    }
}
