/*
 * Exposes the Java CheckForNull annotation as a sealed .NET attribute. It has no AttributeUsage of
 * its own, so the .NET default targets apply, and it carries no elements.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;

namespace javax.annotation
{
	[Modifiers(Modifiers.Final)]
	[Implements(new string[] { "javax.annotation.CheckForNull" })]
	public sealed class CheckForNullAttribute : AnnotationAttributeBase, CheckForNull
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public CheckForNullAttribute(object[] args)
			: this()
		{
			setDefinition(args);
		}

		public CheckForNullAttribute()
			: base(ClassLiteral<CheckForNull>.Value)
		{
		}
	}
}
