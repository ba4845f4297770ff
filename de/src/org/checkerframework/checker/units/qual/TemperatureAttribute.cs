/*
 * Exposes the Java annotation Temperature as a .NET attribute with no elements; its constructors
 * bind the annotation type and, on the array path, store the data.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.units.qual
{
    /// <summary>
    /// Final carries the Java final modifier; the usage mask 0 sets no AttributeTargets flag.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.units.qual.Temperature"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)0)]
    public sealed class TemperatureAttribute : global::ikvm.@internal.AnnotationAttributeBase, Temperature
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public TemperatureAttribute(object[] a)
            : this()
        {
            // Runs after this(), so the annotation type is already bound.
            setDefinition(a);
        }
        
        public TemperatureAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.units.qual.Temperature>.Value)
        {
        }
    }
}
