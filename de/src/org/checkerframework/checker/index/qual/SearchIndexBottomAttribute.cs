/*
 * Exposes the Java annotation SearchIndexBottom as a .NET attribute with no elements; both
 * constructors bind the annotation type, and the array one also loads its data.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.index.qual
{
    /// <summary>
    /// Final records the Java final modifier; the usage mask 0 sets no AttributeTargets flag.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.index.qual.SearchIndexBottom"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)0)]
    public sealed class SearchIndexBottomAttribute : global::ikvm.@internal.AnnotationAttributeBase, SearchIndexBottom
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public SearchIndexBottomAttribute(object[] a)
            : this()
        {
            // Runs after this(), so the annotation type is already bound when the data is loaded.
            setDefinition(a);
        }
        
        public SearchIndexBottomAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.index.qual.SearchIndexBottom>.Value)
        {
        }
    }
}
