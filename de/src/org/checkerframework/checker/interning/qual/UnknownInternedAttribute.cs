/*
 * Wraps the UnknownInterned annotation interface as a sealed .NET attribute without element
 * accessors; it is made through the public parameterless constructor or the editor-hidden array
 * constructor.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.checker.interning.qual
{
    [Implements(new string[] { "org.checkerframework.checker.interning.qual.UnknownInterned" })]
    [AttributeUsage(0)]
    [Modifiers(Modifiers.Final)]
    public sealed class UnknownInternedAttribute : ikvm.@internal.AnnotationAttributeBase, UnknownInterned
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public UnknownInternedAttribute(object[] a)
            : this() {
            // The base is already bound to typeof(UnknownInterned) when this line runs.
            this.setDefinition(a);
        }
        
        
        public UnknownInternedAttribute()
            : base(typeof(UnknownInterned)) {
        }
    }
}
