/*
 * Wraps the s annotation, keeping its one Prefix element under the key "value". The Prefix.__Enum
 * constructor writes that key, and the explicit s.value(), reachable only through an s reference,
 * reads it back and casts it to Prefix.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;
using org.checkerframework.checker.units.qual;

namespace org.checkerframework.checker.units.qual
{
    [Implements(new string[] {"org.checkerframework.checker.units.qual.s"})]
    [AttributeUsage(0)]
    [Modifiers(Modifiers.Final)]
    public sealed class sAttribute : ikvm.@internal.AnnotationAttributeBase, s
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        public sAttribute(object[] a): this()
            => this.setDefinition(a);

        public sAttribute(): base(typeof(s)) {}

        
        [HideFromJava] public sAttribute(Prefix.__Enum value): this()
            => setValue("value", value);

        Prefix s.value()
            => (Prefix) getValue("value");
    }
}
