/*
 * Wraps the InternMethod annotation interface as a .NET attribute that may only be applied to
 * methods, and exposes no element accessors.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.checker.interning.qual
{
    [Implements(new string[] { "org.checkerframework.checker.interning.qual.InternMethod" })]
    [AttributeUsage(AttributeTargets.Method)]
    [Modifiers(Modifiers.Final)]
    public sealed class InternMethodAttribute : ikvm.@internal.AnnotationAttributeBase, InternMethod
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public InternMethodAttribute(object[] a)
            : this() {
            // Called after the chained constructor has bound the base to typeof(InternMethod).
            this.setDefinition(a);
        }
        
        
        public InternMethodAttribute()
            : base(typeof(InternMethod)) {
        }
    }
}
