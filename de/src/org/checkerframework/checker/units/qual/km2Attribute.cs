/*
 * Wraps the km2 annotation interface as a sealed .NET attribute with no element accessors; the
 * array constructor first chains to the parameterless one, which binds the base to typeof(km2).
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
    [Implements(new string[] {"org.checkerframework.checker.units.qual.km2"})]
    [AttributeUsage(0)]
    [Modifiers(Modifiers.Final)]
    public sealed class km2Attribute : ikvm.@internal.AnnotationAttributeBase, km2
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        public km2Attribute(object[] a): this()
            => this.setDefinition(a);

        public km2Attribute(): base(typeof(km2)) {}
    }
}
