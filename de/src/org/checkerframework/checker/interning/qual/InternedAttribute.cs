/*
 * Mirrors the Interned annotation as a .NET attribute holding no values; its AttributeUsage of 0
 * names no C# target.
 */
namespace org.checkerframework.checker.interning.qual
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {
		"org.checkerframework.checker.interning.qual.Interned"
	})]
	[global::System.AttributeUsage(0)]
	public sealed class InternedAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.interning.qual.Interned
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public InternedAttribute(object[] a)
			: this()
		{
			// this() runs first, giving the base the Interned class before the definition array is
			// applied.
			base.setDefinition(a);
		}

		public InternedAttribute()
			: base((java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.interning.qual.Interned>.Value)
		{
		}
	}
}
