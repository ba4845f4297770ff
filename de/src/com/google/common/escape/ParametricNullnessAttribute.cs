/*
 * Exposes the Java annotation ParametricNullness as an internal .NET attribute for methods, fields
 * and parameters. AnnotationAttributeBase is bound to the annotation's Class object before any
 * definition data is applied.
 */
using IKVM.Attributes;
using ikvm.@internal;
using System.ComponentModel;

namespace com.google.common.escape
{
	[ImplementsAttribute(new string[] { "com.google.common.escape.ParametricNullness" }), System.AttributeUsage(System.AttributeTargets.Method | System.AttributeTargets.Field | System.AttributeTargets.Parameter)]
	internal sealed class ParametricNullnessAttribute : AnnotationAttributeBase, ParametricNullness
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ParametricNullnessAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		public ParametricNullnessAttribute()
			: base((java.lang.Class)IKVM.Runtime.ClassLiteral<ParametricNullness>.Value)
		{
		}
	}
}
