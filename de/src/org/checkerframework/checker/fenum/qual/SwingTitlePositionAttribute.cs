/*
 * Represents the Java SwingTitlePosition annotation as a sealed .NET attribute with no elements.
 * AttributeUsage is given 0 rather than named targets, and each constructor only binds the
 * instance to the annotation type.
 */
#nullable enable

using java.lang;
using ikvm.extensions;
using IKVM.Runtime;
using System;

namespace org.checkerframework.checker.fenum.qual
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.checkerframework.checker.fenum.qual.SwingTitlePosition" })]
    [global::System.AttributeUsage(0)]
	public sealed class SwingTitlePositionAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.fenum.qual.SwingTitlePosition
	{
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public SwingTitlePositionAttribute(object[] a) : this()
		{
			// Fills the annotation in from a raw definition array through the base.
			setDefinition(a);
		}
		public SwingTitlePositionAttribute() : base(ClassLiteral<SwingTitlePosition>.Value)
		{
		}
	} /* annotation SwingTitlePosition */
}
