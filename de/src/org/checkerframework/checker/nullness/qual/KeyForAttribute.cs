/*
 * Wraps the KeyFor annotation, whose string-array element lives under the key "value". The private
 * parameterless constructor leaves two ways in: a definition array or an explicit string array;
 * value() reads the key back and casts it.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.checker.nullness.qual
{
    [Implements(new string[] { "org.checkerframework.checker.nullness.qual.KeyFor" })]
    [AttributeUsage(0)]
    [Modifiers(Modifiers.Final)]
    public sealed class KeyForAttribute : ikvm.@internal.AnnotationAttributeBase, KeyFor
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public KeyForAttribute(object[] a)
            : this() {
            this.setDefinition(a);
        }
        
        
        KeyForAttribute()
            : base(typeof(KeyFor)) {
        }
        
        
        [HideFromJava] public KeyForAttribute(string[] value)
            : this() {
            // This key must match the one read in KeyFor.value().
            this.setValue("value", (object)value);
        }
        
        
        string[] KeyFor.value()
        {
            return (string[])this.getValue("value");
        }
    }
}
