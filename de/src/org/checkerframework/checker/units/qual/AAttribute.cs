/*
 * Wraps the A annotation, whose single element of type Prefix is kept under the key "value". A
 * constructor taking Prefix.__Enum writes that key, and the explicit A.value() reads it and casts
 * the result to Prefix.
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
    [Implements(new string[] {"org.checkerframework.checker.units.qual.A"})]
    [AttributeUsage(0)]
    [Modifiers(Modifiers.Final)]
    public sealed class AAttribute : ikvm.@internal.AnnotationAttributeBase, A
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        public AAttribute(object[] a): this()
            => this.setDefinition(a);

        public AAttribute(): base(typeof(A)) {}

        
        [HideFromJava] public AAttribute(Prefix.__Enum value): this()
            => setValue("value", value);

        Prefix A.value()
            => (Prefix) getValue("value");
    }
}
