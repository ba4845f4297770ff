/*
 * Exposes the Java annotation UIPackage as a .NET attribute with no elements; both constructors
 * bind the annotation type through the parameterless one.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.guieffect.qual
{
    /// <summary>
    /// The usage mask 1024 is the Interface flag alone.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.guieffect.qual.UIPackage"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)1024)]
    public sealed class UIPackageAttribute : global::ikvm.@internal.AnnotationAttributeBase, UIPackage
    {
        // Hidden from IDE completion; it takes the element data as an object array and stores it
        // with setDefinition.
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public UIPackageAttribute(object[] a)
            : this()
        {
            setDefinition(a);
        }
        
        public UIPackageAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.guieffect.qual.UIPackage>.Value)
        {
        }
    }
}
