/*
 * Wraps the CanonicalName annotation interface as a sealed .NET attribute that exposes no element
 * accessors.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.checker.signature.qual
{
    [Implements(new string[] { "org.checkerframework.checker.signature.qual.CanonicalName" })]
    [AttributeUsage(0)]
    [Modifiers(Modifiers.Final)]
    public sealed class CanonicalNameAttribute : ikvm.@internal.AnnotationAttributeBase, CanonicalName
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public CanonicalNameAttribute(object[] a)
            : this() {
            // Runs after the chained parameterless constructor has bound the base to
            // typeof(CanonicalName).
            this.setDefinition(a);
        }
        
        
        public CanonicalNameAttribute()
            : base(typeof(CanonicalName)) {
        }
    }
}
