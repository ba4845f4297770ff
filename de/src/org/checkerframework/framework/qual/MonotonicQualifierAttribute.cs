/*
 * Exposes the Java annotation MonotonicQualifier with one element "value". The typed constructor
 * takes a System.Type and stores it with setValue, while value() reads the same key and casts the
 * result to java.lang.Class.
 */
#pragma warning disable 1591

namespace org.checkerframework.framework.qual
{
    /// <summary>
    /// The usage mask 1024 is the Interface flag alone.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.framework.qual.MonotonicQualifier"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)1024)]
    public sealed class MonotonicQualifierAttribute : global::ikvm.@internal.AnnotationAttributeBase, MonotonicQualifier
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public MonotonicQualifierAttribute(object[] a)
            : this()
        {
            setDefinition(a);
        }
        
        // Private, so callers must give raw data or a Type, and both routes chain here first.
        private MonotonicQualifierAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.framework.qual.MonotonicQualifier>.Value)
        {
        }
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public MonotonicQualifierAttribute(global::System.Type value)
            : this()
        {
            setValue("value", value);
        }
        
        global::java.lang.Class MonotonicQualifier.value()
        {
            // The cast throws if the object returned is not a java.lang.Class; null stays null.
            return (global::java.lang.Class)getValue("value");
        }
    }
}
