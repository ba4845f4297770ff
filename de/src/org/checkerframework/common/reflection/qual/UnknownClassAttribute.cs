/*
 * Represents the element-less Java annotation UnknownClass as a .NET attribute. The parameterless
 * constructor binds the base to the annotation's Class, and the object-array constructor applies a
 * definition after that.
 */
using ikvm.@internal;
using System.ComponentModel;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace org.checkerframework.common.reflection.qual
{
	[ModifiersAttribute(Modifiers.Final), ImplementsAttribute(new string[] { "org.checkerframework.common.reflection.qual.UnknownClass" }), System.AttributeUsage((System.AttributeTargets)0)]
	public sealed class UnknownClassAttribute : AnnotationAttributeBase, UnknownClass
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public UnknownClassAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		public UnknownClassAttribute()
			: base((java.lang.Class)IKVM.Runtime.ClassLiteral<org.checkerframework.common.reflection.qual.UnknownClass>.Value)
		{
		}
	}
}
