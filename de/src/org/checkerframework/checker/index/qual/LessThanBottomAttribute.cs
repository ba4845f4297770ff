/*
 * Element-free attribute for the LessThanBottom annotation whose AttributeUsage of 0 lists no
 * targets, so C# cannot apply it to a declaration.
 */
namespace org.checkerframework.checker.index.qual
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {
		"org.checkerframework.checker.index.qual.LessThanBottom"
	})]
	[global::System.AttributeUsage(0)]
	public sealed class LessThanBottomAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.index.qual.LessThanBottom
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public LessThanBottomAttribute(object[] a)
			: this()
		{
			// The base receives the definition after this() has set the annotation class.
			base.setDefinition(a);
		}

		public LessThanBottomAttribute()
			: base((java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.index.qual.LessThanBottom>.Value)
		{
		}
	}
}
