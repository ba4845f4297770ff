/*
 * Wraps the OptionalPropagator annotation interface as a method-only .NET attribute with no
 * element accessors.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.checker.optional.qual
{
    [Implements(new string[] { "org.checkerframework.checker.optional.qual.OptionalPropagator" })]
    [AttributeUsage(AttributeTargets.Method)]
    [Modifiers(Modifiers.Final)]
    public sealed class OptionalPropagatorAttribute : ikvm.@internal.AnnotationAttributeBase, OptionalPropagator
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public OptionalPropagatorAttribute(object[] a)
            : this() {
            // Order matters: the chained constructor first binds the base to
            // typeof(OptionalPropagator), then the array is handed to setDefinition.
            this.setDefinition(a);
        }
        
        
        public OptionalPropagatorAttribute()
            : base(typeof(OptionalPropagator)) {
        }
    }
}
