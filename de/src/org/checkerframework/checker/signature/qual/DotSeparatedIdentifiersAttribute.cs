/*
 * Wraps the DotSeparatedIdentifiers annotation interface as a sealed .NET attribute exposing no
 * element accessors.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.checker.signature.qual
{
    [Implements(new string[] { "org.checkerframework.checker.signature.qual.DotSeparatedIdentifiers" })]
    [AttributeUsage(0)]
    [Modifiers(Modifiers.Final)]
    public sealed class DotSeparatedIdentifiersAttribute : ikvm.@internal.AnnotationAttributeBase, DotSeparatedIdentifiers
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DotSeparatedIdentifiersAttribute(object[] a)
            : this() {
            // The chained constructor runs first, so setDefinition sees a base already bound to
            // typeof(DotSeparatedIdentifiers).
            this.setDefinition(a);
        }
        
        
        public DotSeparatedIdentifiersAttribute()
            : base(typeof(DotSeparatedIdentifiers)) {
        }
    }
}
