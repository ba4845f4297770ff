/*
 * Represents the element-less Java annotation MaybeLeaked as a .NET attribute. It holds only the
 * annotation's Class and any definition array passed to the hidden constructor.
 */
using ikvm.@internal;
using System.ComponentModel;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace org.checkerframework.common.aliasing.qual
{
	[ModifiersAttribute(Modifiers.Final), ImplementsAttribute(new string[] { "org.checkerframework.common.aliasing.qual.MaybeLeaked" }), System.AttributeUsage((System.AttributeTargets)0)]
	public sealed class MaybeLeakedAttribute : AnnotationAttributeBase, MaybeLeaked
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public MaybeLeakedAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		public MaybeLeakedAttribute()
			: base((java.lang.Class)IKVM.Runtime.ClassLiteral<org.checkerframework.common.aliasing.qual.MaybeLeaked>.Value)
		{
		}
	}
}
