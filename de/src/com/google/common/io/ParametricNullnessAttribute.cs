/*
 * Exposes the Java ParametricNullness annotation as a .NET attribute for methods, fields and
 * parameters; it has no members, so it only ties the base to that annotation's class.
 */
namespace com.google.common.io
{
	[global::IKVM.Attributes.Implements(new string[] {
		"com.google.common.io.ParametricNullness"
	})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Method | global::System.AttributeTargets.Field | global::System.AttributeTargets.Parameter)]
	internal sealed class ParametricNullnessAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::com.google.common.io.ParametricNullness
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public ParametricNullnessAttribute(object[] a)
			: this()
		{
			// Chaining to this() first binds the annotation class, and then the base loads the
			// given definition array.
			base.setDefinition(a);
		}

		public ParametricNullnessAttribute()
			: base((java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::com.google.common.io.ParametricNullness>.Value)
		{
		}
	}
}
