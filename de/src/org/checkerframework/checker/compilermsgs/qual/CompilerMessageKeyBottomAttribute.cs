/*
 * Wraps an element-free annotation as a sealed .NET attribute that also implements its Java
 * interface.
 */
using System;

namespace org.checkerframework.checker.compilermsgs.qual
{
	/// <summary>
	/// The zero usage mask includes none of the AttributeTargets flags, so C# rejects this
	/// attribute on every kind of declaration.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.checker.compilermsgs.qual.CompilerMessageKeyBottom" }), global::System.AttributeUsage((global::System.AttributeTargets) 0)]
	public sealed class CompilerMessageKeyBottomAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.compilermsgs.qual.CompilerMessageKeyBottom
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public CompilerMessageKeyBottomAttribute(object[] a) : this()
		{
			// Applied after this() binds the annotation type.
			setDefinition(a);
		}

		public CompilerMessageKeyBottomAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.compilermsgs.qual.CompilerMessageKeyBottom>.Value)
		{
		}
	}
}
