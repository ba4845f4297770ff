/*
 * Presents an element-free annotation as a sealed .NET attribute implementing the matching Java
 * interface.
 */
using System;

namespace org.checkerframework.checker.signedness.qual
{
	/// <summary>
	/// The zero mask lists no target, so C# rejects the attribute wherever it is written.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.checker.signedness.qual.SignedPositive" }), global::System.AttributeUsage((global::System.AttributeTargets) 0)]
	public sealed class SignedPositiveAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.signedness.qual.SignedPositive
	{
		// Kept out of editor completion lists; it receives a raw definition array.
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public SignedPositiveAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		public SignedPositiveAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.signedness.qual.SignedPositive>.Value)
		{
		}
	}
}
