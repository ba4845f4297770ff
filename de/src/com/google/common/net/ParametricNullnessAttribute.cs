/*
 * Exposes the Java annotation ParametricNullness as an internal .NET attribute on IKVM's
 * AnnotationAttributeBase, so only code in the same assembly can see it.
 */
#pragma warning disable 1591

namespace com.google.common.net
{
    /// <summary>
    /// The usage mask 2368 combines the Method, Field and Parameter flags of AttributeTargets.
    /// </summary>
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "com.google.common.net.ParametricNullness"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)2368)]
    internal sealed class ParametricNullnessAttribute : global::ikvm.@internal.AnnotationAttributeBase, ParametricNullness
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public ParametricNullnessAttribute(object[] a)
            : this()
        {
            // Runs after this() has given the base the annotation type, then loads the element
            // data carried in the array.
            setDefinition(a);
        }
        
        public ParametricNullnessAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<com.google.common.net.ParametricNullness>.Value)
        {
        }
    }
}
