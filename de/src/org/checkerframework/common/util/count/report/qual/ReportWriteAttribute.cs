/*
 * Exposes the Java annotation ReportWrite as a .NET attribute with no elements; both constructors
 * bind the annotation type, and the array one also loads its data.
 */
#pragma warning disable 1591

namespace org.checkerframework.common.util.count.report.qual
{
    /// <summary>
    /// The usage mask 256 is the Field flag alone, and Final records the Java final modifier.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.common.util.count.report.qual.ReportWrite"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)256)]
    public sealed class ReportWriteAttribute : global::ikvm.@internal.AnnotationAttributeBase, ReportWrite
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public ReportWriteAttribute(object[] a)
            : this()
        {
            // Runs after this(), so the annotation type is already bound.
            setDefinition(a);
        }
        
        public ReportWriteAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.common.util.count.report.qual.ReportWrite>.Value)
        {
        }
    }
}
