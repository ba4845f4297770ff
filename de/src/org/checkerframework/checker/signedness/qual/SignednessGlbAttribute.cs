/*
 * Holds an element-free annotation in sealed .NET attribute form and implements its Java interface
 * for code that expects that type.
 */
using System;

namespace org.checkerframework.checker.signedness.qual
{
	/// <summary>
	/// A target mask of zero means C# cannot place the attribute on any declaration.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.checker.signedness.qual.SignednessGlb" }), global::System.AttributeUsage((global::System.AttributeTargets) 0)]
	public sealed class SignednessGlbAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.signedness.qual.SignednessGlb
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public SignednessGlbAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		public SignednessGlbAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.signedness.qual.SignednessGlb>.Value)
		{
		}
	}
}
