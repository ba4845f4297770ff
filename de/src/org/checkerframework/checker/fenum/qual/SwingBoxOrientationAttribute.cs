/*
 * Exposes the Checker Framework fenum qualifier SwingBoxOrientation as a sealed .NET attribute
 * with no elements. Its usage passes default(AttributeTargets), which sets no target flags.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;

namespace org.checkerframework.checker.fenum.qual
{
	[Modifiers(Modifiers.Final)]
	[Implements(new string[] { "org.checkerframework.checker.fenum.qual.SwingBoxOrientation" })]
	[global::System.AttributeUsage(default(AttributeTargets))]
	public sealed class SwingBoxOrientationAttribute : AnnotationAttributeBase, SwingBoxOrientation
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public SwingBoxOrientationAttribute(object[] args)
			: this()
		{
			setDefinition(args);
		}

		public SwingBoxOrientationAttribute()
			: base(ClassLiteral<SwingBoxOrientation>.Value)
		{
		}
	}
}
