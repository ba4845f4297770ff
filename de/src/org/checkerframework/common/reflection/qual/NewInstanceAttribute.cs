/*
 * Represents the Java NewInstance annotation as a sealed, method-only .NET attribute with no
 * elements. Each constructor only binds the instance to the NewInstance annotation type in the
 * base.
 */
#nullable enable

using java.lang;
using ikvm.extensions;
using IKVM.Runtime;
using System;

namespace org.checkerframework.common.reflection.qual
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.checkerframework.common.reflection.qual.NewInstance" })]
    [global::System.AttributeUsage(global::System.AttributeTargets.Method)]
	public sealed class NewInstanceAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.common.reflection.qual.NewInstance
	{
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public NewInstanceAttribute(object[] a) : this()
		{
			// Hands the raw definition array to the base, which loads the annotation from it.
			setDefinition(a);
		}
		public NewInstanceAttribute() : base(ClassLiteral<NewInstance>.Value)
		{
		}
	} /* annotation NewInstance */
}
