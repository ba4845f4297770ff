/*
 * Wraps an element-free annotation as a sealed .NET attribute implementing its Java interface,
 * with a usage mask of zero that C# accepts on no declaration.
 */
using System;

namespace org.checkerframework.common.value.qual
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.common.value.qual.UnknownVal" }), global::System.AttributeUsage((global::System.AttributeTargets) 0)]
	public sealed class UnknownValAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.common.value.qual.UnknownVal
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public UnknownValAttribute(object[] a) : this()
		{
			// Follows this(), so the annotation type is set before the definition array.
			setDefinition(a);
		}

		public UnknownValAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.common.value.qual.UnknownVal>.Value)
		{
		}
	}
}
