/*
 * Represents the Java Luminance annotation as a sealed .NET attribute without elements.
 * AttributeUsage is given 0, and both constructors only pass the Luminance annotation type to the
 * base.
 */
#nullable enable

using java.lang;
using ikvm.extensions;
using IKVM.Runtime;
using System;

namespace org.checkerframework.checker.units.qual
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.checkerframework.checker.units.qual.Luminance" })]
    [global::System.AttributeUsage(0)]
	public sealed class LuminanceAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.units.qual.Luminance
	{
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public LuminanceAttribute(object[] a) : this()
		{
			// Fills the annotation in from a raw definition array via the base.
			setDefinition(a);
		}
		public LuminanceAttribute() : base(ClassLiteral<Luminance>.Value)
		{
		}
	} /* annotation Luminance */
}
