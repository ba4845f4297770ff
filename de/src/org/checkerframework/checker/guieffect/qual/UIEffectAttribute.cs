/*
 * Exposes the Java annotation UIEffect as a .NET attribute with no elements; both constructors
 * bind the annotation type through the parameterless one.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.guieffect.qual
{
    /// <summary>
    /// The usage mask 352 combines the Constructor, Method and Field flags.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.guieffect.qual.UIEffect"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)352)]
    public sealed class UIEffectAttribute : global::ikvm.@internal.AnnotationAttributeBase, UIEffect
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public UIEffectAttribute(object[] a)
            : this()
        {
            // Called after this(), so the base already holds the annotation type.
            setDefinition(a);
        }
        
        public UIEffectAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.guieffect.qual.UIEffect>.Value)
        {
        }
    }
}
