/*
 * Supplies a sealed .NET attribute for an element-free annotation and implements that annotation's
 * interface.
 */
using System;

namespace org.checkerframework.checker.signature.qual
{
	/// <summary>
	/// Because zero matches none of the AttributeTargets flags, writing the attribute on any C#
	/// declaration is a compile error.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.checker.signature.qual.FqBinaryName" }), global::System.AttributeUsage((global::System.AttributeTargets) 0)]
	public sealed class FqBinaryNameAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.signature.qual.FqBinaryName
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public FqBinaryNameAttribute(object[] a) : this()
		{
			// Applied once this() has bound the type.
			setDefinition(a);
		}

		public FqBinaryNameAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.signature.qual.FqBinaryName>.Value)
		{
		}
	}
}
