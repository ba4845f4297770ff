/*
 * Exposes the Java ParametricNullness annotation as a .NET attribute for methods, fields and
 * parameters. It carries no elements, so the base needs only the annotation's class literal.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;

namespace com.google.common.@base
{
	[global::System.AttributeUsage(AttributeTargets.Method | AttributeTargets.Field | AttributeTargets.Parameter)]
	[Implements(new string[] { "com.google.common.base.ParametricNullness" })]
	internal sealed class ParametricNullnessAttribute : AnnotationAttributeBase, ParametricNullness
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public ParametricNullnessAttribute(object[] args)
			: this()
		{
			// The this() chain runs first, so the annotation type is set before the element array
			// is applied.
			setDefinition(args);
		}

		public ParametricNullnessAttribute()
			: base(ClassLiteral<ParametricNullness>.Value)
		{
		}
	}
}
