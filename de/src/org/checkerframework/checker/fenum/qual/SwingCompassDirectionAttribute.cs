/*
 * Exposes the Java annotation SwingCompassDirection as a .NET attribute with no elements, so
 * construction only binds the annotation type and, on the array path, hands the data to
 * setDefinition.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.fenum.qual
{
    /// <summary>
    /// Final records the Java final modifier, matching the sealed class; the usage mask 0 sets no
    /// AttributeTargets flag.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.fenum.qual.SwingCompassDirection"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)0)]
    public sealed class SwingCompassDirectionAttribute : global::ikvm.@internal.AnnotationAttributeBase, SwingCompassDirection
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public SwingCompassDirectionAttribute(object[] a)
            : this()
        {
            setDefinition(a);
        }
        
        // Both constructors pass through here, so the base always gets the annotation's class
        // object before any data is stored.
        public SwingCompassDirectionAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.fenum.qual.SwingCompassDirection>.Value)
        {
        }
    }
}
