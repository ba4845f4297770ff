/*
 * Represents an element-free annotation as a sealed .NET attribute that implements its Java
 * interface; there are no reader methods because there is nothing to read.
 */
using System;

namespace org.checkerframework.checker.fenum.qual
{
	/// <summary>
	/// Zero casts to no AttributeTargets flag, so C# reports an error wherever the attribute is
	/// written.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.checker.fenum.qual.SwingTextOrientation" }), global::System.AttributeUsage((global::System.AttributeTargets) 0)]
	public sealed class SwingTextOrientationAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.fenum.qual.SwingTextOrientation
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public SwingTextOrientationAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		public SwingTextOrientationAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.fenum.qual.SwingTextOrientation>.Value)
		{
		}
	}
}
