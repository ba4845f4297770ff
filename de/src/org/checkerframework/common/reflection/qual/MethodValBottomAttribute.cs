/*
 * Carries an element-free annotation as a sealed .NET attribute while implementing its Java
 * interface.
 */
using System;

namespace org.checkerframework.common.reflection.qual
{
	/// <summary>
	/// AttributeTargets has no zero member, so this mask admits no declaration in C#.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.common.reflection.qual.MethodValBottom" }), global::System.AttributeUsage((global::System.AttributeTargets) 0)]
	public sealed class MethodValBottomAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.common.reflection.qual.MethodValBottom
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public MethodValBottomAttribute(object[] a) : this()
		{
			// The definition array is applied after this() has given the base its class literal.
			setDefinition(a);
		}

		public MethodValBottomAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.common.reflection.qual.MethodValBottom>.Value)
		{
		}
	}
}
