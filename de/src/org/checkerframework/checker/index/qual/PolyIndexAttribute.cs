/*
 * Attribute counterpart of the PolyIndex annotation with no elements and a usage of 0, so no C#
 * declaration accepts it; construction just binds the base to the annotation class.
 */
namespace org.checkerframework.checker.index.qual
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {
		"org.checkerframework.checker.index.qual.PolyIndex"
	})]
	[global::System.AttributeUsage(0)]
	public sealed class PolyIndexAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.index.qual.PolyIndex
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public PolyIndexAttribute(object[] a)
			: this()
		{
			// Loads a definition array once the class is bound.
			base.setDefinition(a);
		}

		public PolyIndexAttribute()
			: base((java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.index.qual.PolyIndex>.Value)
		{
		}
	}
}
