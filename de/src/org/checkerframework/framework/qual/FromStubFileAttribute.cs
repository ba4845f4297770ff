/*
 * Exposes the Java annotation FromStubFile as a .NET attribute with no elements; both constructors
 * bind the annotation type through the parameterless one.
 */
#pragma warning disable 1591

namespace org.checkerframework.framework.qual
{
    /// <summary>
    /// The usage mask 5244 combines the Class, Struct, Enum, Constructor, Method, Interface and
    /// Delegate flags.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.framework.qual.FromStubFile"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)5244)]
    public sealed class FromStubFileAttribute : global::ikvm.@internal.AnnotationAttributeBase, FromStubFile
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public FromStubFileAttribute(object[] a)
            : this()
        {
            // Loads the array's element data after this() has run.
            setDefinition(a);
        }
        
        public FromStubFileAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.framework.qual.FromStubFile>.Value)
        {
        }
    }
}
