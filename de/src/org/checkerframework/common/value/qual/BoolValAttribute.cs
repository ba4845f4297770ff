/*
 * Wraps the BoolVal annotation, whose bool-array element is stored under the key "value". The
 * private parameterless constructor leaves the bool[] constructor and the definition-array
 * constructor as the ways to build it.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.common.value.qual
{
    [Implements(new string[] { "org.checkerframework.common.value.qual.BoolVal" })]
    [AttributeUsage(0)]
    [Modifiers(Modifiers.Final)]
    public sealed class BoolValAttribute : ikvm.@internal.AnnotationAttributeBase, BoolVal
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public BoolValAttribute(object[] a)
            : this() {
            this.setDefinition(a);
        }
        
        
        BoolValAttribute()
            : base(typeof(BoolVal)) {
        }
        
        
        [HideFromJava] public BoolValAttribute(bool[] value)
            : this() {
            this.setValue("value", (object)value);
        }
        
        
        bool[] BoolVal.value()
        {
            // Casts the stored object back to bool[]; a stored null stays null.
            return (bool[])this.getValue("value");
        }
    }
}
