/*
 * Represents the SwingElementOrientation annotation as a .NET attribute with no elements; its
 * AttributeUsage of 0 names no target, so C# code cannot place it on any declaration, and the
 * constructors only bind the base to the annotation's class.
 */
namespace org.checkerframework.checker.fenum.qual
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {
		"org.checkerframework.checker.fenum.qual.SwingElementOrientation"
	})]
	[global::System.AttributeUsage(0)]
	public sealed class SwingElementOrientationAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.fenum.qual.SwingElementOrientation
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public SwingElementOrientationAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		public SwingElementOrientationAttribute()
			: base((java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.fenum.qual.SwingElementOrientation>.Value)
		{
		}
	}
}
