/*
 * Wraps the Angle annotation interface as a sealed .NET attribute with no element accessors; the
 * array constructor chains to the parameterless one before calling setDefinition.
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
    [Implements(new string[] {"org.checkerframework.checker.units.qual.Angle"})]
    [AttributeUsage(0)]
    [Modifiers(Modifiers.Final)]
    public sealed class AngleAttribute : ikvm.@internal.AnnotationAttributeBase, Angle
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        public AngleAttribute(object[] a): this()
            => this.setDefinition(a);

        public AngleAttribute(): base(typeof(Angle)) {}
    }
}
