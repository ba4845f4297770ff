/*
 * Wraps the Subscribe annotation interface as a .NET attribute that may only be placed on methods.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace com.google.common.eventbus
{
    [Implements(new string[] { "com.google.common.eventbus.Subscribe" })]
    [AttributeUsage(AttributeTargets.Method)]
    [Modifiers(Modifiers.Final)]
    public sealed class SubscribeAttribute : ikvm.@internal.AnnotationAttributeBase, Subscribe
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SubscribeAttribute(object[] a)
            : this() {
            // Runs after the chained parameterless constructor, so the base is already tied to
            // typeof(Subscribe) when the array arrives.
            this.setDefinition(a);
        }
        
        
        public SubscribeAttribute()
            : base(typeof(Subscribe)) {
        }
    }
}
