/*
 * Carries an annotation without elements as an internal .NET attribute allowed on methods, fields
 * and parameters; both constructors reach the base constructor through the parameterless one.
 */
using System;

namespace com.google.common.eventbus
{
	[global::IKVM.Attributes.Implements(new string[] { "com.google.common.eventbus.ParametricNullness" }), global::System.AttributeUsage(global::System.AttributeTargets.Method | global::System.AttributeTargets.Field | global::System.AttributeTargets.Parameter)]
	internal sealed class ParametricNullnessAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::com.google.common.eventbus.ParametricNullness
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public ParametricNullnessAttribute(object[] a) : this()
		{
			// The array reaches setDefinition only after this() has bound the instance to its
			// annotation type.
			setDefinition(a);
		}

		public ParametricNullnessAttribute() : base(IKVM.Runtime.ClassLiteral<global::com.google.common.eventbus.ParametricNullness>.Value)
		{
		}
	}
}
