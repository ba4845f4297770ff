/*
 * Exposes the Java annotation PartialRegex with one string element "value". Unlike the private
 * parameterless constructors elsewhere, this one is public, so an instance can be built without
 * setting "value". The string constructor stores the element, and value() reads it back with a
 * cast to String.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.regex.qual
{
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.regex.qual.PartialRegex"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)0)]
    public sealed class PartialRegexAttribute : global::ikvm.@internal.AnnotationAttributeBase, PartialRegex
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public PartialRegexAttribute(object[] a)
            : this()
        {
            setDefinition(a);
        }
        
        // Public, so an instance made through this constructor has no "value" stored by this
        // class.
        public PartialRegexAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.regex.qual.PartialRegex>.Value)
        {
        }
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public PartialRegexAttribute(global::System.String value)
            : this()
        {
            setValue("value", value);
        }
        
        // The cast to String throws if the stored object is of another type; null stays null.
        global::System.String PartialRegex.value()
        {
            return (global::System.String)getValue("value");
        }
    }
}
