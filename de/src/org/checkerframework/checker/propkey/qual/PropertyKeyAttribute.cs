/*
 * Exposes the Java annotation PropertyKey as a .NET attribute with no elements; construction only
 * binds the annotation type and, on the array path, stores the data.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.propkey.qual
{
    /// <summary>
    /// Final carries the Java final modifier; the usage mask 0 sets no target flag.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.propkey.qual.PropertyKey"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)0)]
    public sealed class PropertyKeyAttribute : global::ikvm.@internal.AnnotationAttributeBase, PropertyKey
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public PropertyKeyAttribute(object[] a)
            : this()
        {
            setDefinition(a);
        }
        
        // The base gets the PropertyKey class object here ahead of any data.
        public PropertyKeyAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.propkey.qual.PropertyKey>.Value)
        {
        }
    }
}
