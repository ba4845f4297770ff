/*
 * Wraps the UnknownMethod annotation interface as a sealed .NET attribute that exposes no element
 * accessors.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.common.reflection.qual
{
    [Implements(new string[] { "org.checkerframework.common.reflection.qual.UnknownMethod" })]
    [AttributeUsage(0)]
    [Modifiers(Modifiers.Final)]
    public sealed class UnknownMethodAttribute : ikvm.@internal.AnnotationAttributeBase, UnknownMethod
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public UnknownMethodAttribute(object[] a)
            : this() {
            // The chained parameterless constructor binds the base to typeof(UnknownMethod) before
            // this call.
            this.setDefinition(a);
        }
        
        
        public UnknownMethodAttribute()
            : base(typeof(UnknownMethod)) {
        }
    }
}
