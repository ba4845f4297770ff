/*
 * Wraps the element-less Java annotation BinaryNameOrPrimitiveType as a .NET attribute. It carries
 * only the annotation's Class and whatever definition array it is given.
 */
using ikvm.@internal;
using System.ComponentModel;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace org.checkerframework.checker.signature.qual
{
	/// <summary>
	/// A target mask of zero names no AttributeTargets member.
	/// </summary>
	[ModifiersAttribute(Modifiers.Final), ImplementsAttribute(new string[] { "org.checkerframework.checker.signature.qual.BinaryNameOrPrimitiveType" }), System.AttributeUsage((System.AttributeTargets)0)]
	public sealed class BinaryNameOrPrimitiveTypeAttribute : AnnotationAttributeBase, BinaryNameOrPrimitiveType
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public BinaryNameOrPrimitiveTypeAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		public BinaryNameOrPrimitiveTypeAttribute()
			: base((java.lang.Class)IKVM.Runtime.ClassLiteral<org.checkerframework.checker.signature.qual.BinaryNameOrPrimitiveType>.Value)
		{
		}
	}
}
