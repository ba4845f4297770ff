/*
 * Wraps the Owning annotation interface as a sealed .NET attribute with no element accessors.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.checker.mustcall.qual
{
    [Implements(new string[] { "org.checkerframework.checker.mustcall.qual.Owning" })]
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method | AttributeTargets.Method | AttributeTargets.Method | AttributeTargets.Method | AttributeTargets.Method | AttributeTargets.Method | AttributeTargets.Field | AttributeTargets.Field | AttributeTargets.Field | AttributeTargets.Field | AttributeTargets.Field | AttributeTargets.Field | AttributeTargets.Field | AttributeTargets.Field | AttributeTargets.Field)]
    [Modifiers(Modifiers.Final)]
    public sealed class OwningAttribute : ikvm.@internal.AnnotationAttributeBase, Owning
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public OwningAttribute(object[] a)
            : this() {
            // Runs after the chained constructor binds the base to typeof(Owning).
            this.setDefinition(a);
        }
        
        
        public OwningAttribute()
            : base(typeof(Owning)) {
        }
    }
}
