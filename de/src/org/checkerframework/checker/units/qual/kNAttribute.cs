/*
 * Wraps an element-free annotation in a sealed .NET attribute that also implements the annotation
 * interface.
 */
using System;

namespace org.checkerframework.checker.units.qual
{
	/// <summary>
	/// The zero usage mask makes any C# placement of the attribute a compile error.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.checker.units.qual.kN" }), global::System.AttributeUsage((global::System.AttributeTargets) 0)]
	public sealed class kNAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.units.qual.kN
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public kNAttribute(object[] a) : this()
		{
			// Follows the chained this() call.
			setDefinition(a);
		}

		public kNAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.units.qual.kN>.Value)
		{
		}
	}
}
