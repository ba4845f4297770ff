/*
 * Exposes the Java annotation mPERs with one element "value" of type Prefix. The parameterless
 * constructor is public, so "value" can be left unset by this class, while the enum constructor
 * stores it and value() reads it back cast to Prefix.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.units.qual
{
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.units.qual.mPERs"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)0)]
    public sealed class mPERsAttribute : global::ikvm.@internal.AnnotationAttributeBase, mPERs
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public mPERsAttribute(object[] a)
            : this()
        {
            setDefinition(a);
        }
        
        // Public, so an instance made this way has no "value" stored by this class.
        public mPERsAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.units.qual.mPERs>.Value)
        {
        }
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public mPERsAttribute(global::org.checkerframework.checker.units.qual.Prefix.__Enum value)
            : this()
        {
            // The key must match the one value() reads; the argument is the __Enum form of Prefix.
            setValue("value", value);
        }
        
        global::org.checkerframework.checker.units.qual.Prefix mPERs.value()
        {
            // The cast throws if the stored object is not a Prefix; null stays null.
            return (global::org.checkerframework.checker.units.qual.Prefix)getValue("value");
        }
    }
}
