/*
 * Provides the sealed .NET attribute form of an element-free annotation, implementing that
 * annotation's Java interface.
 */
using System;

namespace org.checkerframework.checker.index.qual
{
	/// <summary>
	/// The cast zero leaves ValidOn empty, so C# use on a class, method, field or any other target
	/// fails to compile.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.checker.index.qual.SubstringIndexBottom" }), global::System.AttributeUsage((global::System.AttributeTargets) 0)]
	public sealed class SubstringIndexBottomAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.index.qual.SubstringIndexBottom
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public SubstringIndexBottomAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		public SubstringIndexBottomAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.index.qual.SubstringIndexBottom>.Value)
		{
		}
	}
}
