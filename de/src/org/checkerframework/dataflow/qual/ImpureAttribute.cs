/*
 * Wraps the Impure annotation interface as a .NET attribute for constructors and methods, with no
 * element accessors.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.dataflow.qual
{
    [Implements(new string[] { "org.checkerframework.dataflow.qual.Impure" })]
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method)]
    [Modifiers(Modifiers.Final)]
    public sealed class ImpureAttribute : ikvm.@internal.AnnotationAttributeBase, Impure
    {
        
        
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public ImpureAttribute(object[] a)
            : this() {
            // Runs after the chained constructor binds the base to typeof(Impure).
            this.setDefinition(a);
        }
        
        
        public ImpureAttribute()
            : base(typeof(Impure)) {
        }
    }
}
