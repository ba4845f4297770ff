/*
 * Wraps the Fenum annotation, whose single string element is kept under the key "value". The
 * parameterless constructor is private, so outside code creates it either from a definition array
 * or from a string; value() reads the key back and casts it to string.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.checker.fenum.qual
{
    [Implements(new string[] { "org.checkerframework.checker.fenum.qual.Fenum" })]
    [AttributeUsage(0)]
    [Modifiers(Modifiers.Final)]
    public sealed class FenumAttribute : ikvm.@internal.AnnotationAttributeBase, Fenum
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public FenumAttribute(object[] a)
            : this() {
            this.setDefinition(a);
        }
        
        
        FenumAttribute()
            : base(typeof(Fenum)) {
        }
        
        
        [HideFromJava] public FenumAttribute(string value)
            : this() {
            this.setValue("value", (object)value);
        }
        
        
        string Fenum.value()
        {
            return (string)this.getValue("value");
        }
    }
}
