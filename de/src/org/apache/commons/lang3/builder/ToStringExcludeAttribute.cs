/*
 * Marker attribute for fields, standing for the ToStringExclude annotation; it holds no values, so
 * both constructors only tie the base to the annotation's class, and the array form also loads a
 * definition.
 */
namespace org.apache.commons.lang3.builder
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {
		"org.apache.commons.lang3.builder.ToStringExclude"
	})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Field)]
	public sealed class ToStringExcludeAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.apache.commons.lang3.builder.ToStringExclude
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public ToStringExcludeAttribute(object[] a)
			: this()
		{
			// this() has already bound the annotation class when the definition is applied.
			base.setDefinition(a);
		}

		public ToStringExcludeAttribute()
			: base((java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.apache.commons.lang3.builder.ToStringExclude>.Value)
		{
		}
	}
}
