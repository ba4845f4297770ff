/*
 * Encodes an element-free annotation as a sealed .NET attribute that implements its Java
 * interface.
 */
using System;

namespace org.checkerframework.checker.units.qual
{
	/// <summary>
	/// Zero selects no AttributeTargets flag, so C# accepts the attribute on no declaration.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.checker.units.qual.Force" }), global::System.AttributeUsage((global::System.AttributeTargets) 0)]
	public sealed class ForceAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.units.qual.Force
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public ForceAttribute(object[] a) : this()
		{
			// Runs after this() sets the annotation type.
			setDefinition(a);
		}

		public ForceAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.units.qual.Force>.Value)
		{
		}
	}
}
