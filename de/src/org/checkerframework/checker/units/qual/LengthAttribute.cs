/*
 * Wraps the Length annotation interface as a sealed .NET attribute that exposes no element
 * accessors.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.checker.units.qual
{
    [Implements(new string[] { "org.checkerframework.checker.units.qual.Length" })]
    [AttributeUsage(0)]
    [Modifiers(Modifiers.Final)]
    public sealed class LengthAttribute : ikvm.@internal.AnnotationAttributeBase, Length
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public LengthAttribute(object[] a)
            : this() {
            // The base is already bound to typeof(Length) by the chained constructor when this
            // runs.
            this.setDefinition(a);
        }
        
        
        public LengthAttribute()
            : base(typeof(Length)) {
        }
    }
}
