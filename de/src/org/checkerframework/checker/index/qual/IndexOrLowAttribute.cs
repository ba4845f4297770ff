/*
 * Wraps the IndexOrLow annotation, whose element is a string array stored under the key "value";
 * the parameterless constructor is private, so instances come from a definition array or an
 * explicit string array.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.checker.index.qual
{
    [Implements(new string[] { "org.checkerframework.checker.index.qual.IndexOrLow" })]
    [AttributeUsage(0)]
    [Modifiers(Modifiers.Final)]
    public sealed class IndexOrLowAttribute : ikvm.@internal.AnnotationAttributeBase, IndexOrLow
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IndexOrLowAttribute(object[] a)
            : this() {
            this.setDefinition(a);
        }
        
        
        IndexOrLowAttribute()
            : base(typeof(IndexOrLow)) {
        }
        
        
        [HideFromJava] public IndexOrLowAttribute(string[] value)
            : this() {
            this.setValue("value", (object)value);
        }
        
        
        string[] IndexOrLow.value()
        {
            // Casts back to string[]; a value of another type stored under the key would throw
            // here.
            return (string[])this.getValue("value");
        }
    }
}
