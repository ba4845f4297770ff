/*
 * Implements an element-free annotation interface in a sealed .NET attribute class that carries no
 * readable elements.
 */
using System;

namespace org.checkerframework.checker.signature.qual
{
	/// <summary>
	/// With no AttributeTargets flag set, C# allows the attribute on no declaration at all.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.checker.signature.qual.MethodDescriptor" }), global::System.AttributeUsage((global::System.AttributeTargets) 0)]
	public sealed class MethodDescriptorAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.signature.qual.MethodDescriptor
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public MethodDescriptorAttribute(object[] a) : this()
		{
			// Applies the array after the chained this() call.
			setDefinition(a);
		}

		public MethodDescriptorAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.signature.qual.MethodDescriptor>.Value)
		{
		}
	}
}
