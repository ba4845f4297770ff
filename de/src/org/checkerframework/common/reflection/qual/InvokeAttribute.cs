/*
 * Wraps the Invoke annotation interface as a .NET attribute allowed only on methods, with no
 * element accessors.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.common.reflection.qual
{
    [Implements(new string[] { "org.checkerframework.common.reflection.qual.Invoke" })]
    [AttributeUsage(AttributeTargets.Method)]
    [Modifiers(Modifiers.Final)]
    public sealed class InvokeAttribute : ikvm.@internal.AnnotationAttributeBase, Invoke
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public InvokeAttribute(object[] a)
            : this() {
            // Runs after the chained constructor has bound the base to typeof(Invoke).
            this.setDefinition(a);
        }
        
        
        public InvokeAttribute()
            : base(typeof(Invoke)) {
        }
    }
}
