/*
 * Exposes the Java annotation LessThan with a single string-array element "value", stored by the
 * typed constructor under that key and read back by value() with a cast to String[].
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.index.qual
{
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.index.qual.LessThan"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)0)]
    public sealed class LessThanAttribute : global::ikvm.@internal.AnnotationAttributeBase, LessThan
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public LessThanAttribute(object[] a)
            : this()
        {
            setDefinition(a);
        }
        
        // Private, so the only public ways in are the array and value constructors, both chaining
        // here first.
        private LessThanAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.index.qual.LessThan>.Value)
        {
        }
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public LessThanAttribute(global::System.String[] value)
            : this()
        {
            // The key must match the one value() reads below.
            setValue("value", value);
        }
        
        global::System.String[] LessThan.value()
        {
            // A stored object that is not a String array makes this cast throw; null stays null.
            return (global::System.String[])getValue("value");
        }
    }
}
