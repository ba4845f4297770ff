/*
 * Wraps the K annotation, storing its one Prefix element under the key "value". The Prefix.__Enum
 * constructor writes that key; the explicit K.value(), reachable only through a K reference, reads
 * it and casts it to Prefix.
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
    [Implements(new string[] {"org.checkerframework.checker.units.qual.K"})]
    [AttributeUsage(0)]
    [Modifiers(Modifiers.Final)]
    public sealed class KAttribute : ikvm.@internal.AnnotationAttributeBase, K
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        public KAttribute(object[] a): this()
            => this.setDefinition(a);

        public KAttribute(): base(typeof(K)) {}

        
        [HideFromJava] public KAttribute(Prefix.__Enum value): this()
            => setValue("value", value);

        Prefix K.value()
            => (Prefix) getValue("value");
    }
}
