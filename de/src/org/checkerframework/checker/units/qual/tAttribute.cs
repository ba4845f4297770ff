/*
 * Gives an element-free annotation a sealed .NET attribute class that implements its interface,
 * with nothing to read back.
 */
using System;

namespace org.checkerframework.checker.units.qual
{
	/// <summary>
	/// Zero enables no target, so no C# declaration accepts this attribute.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.checker.units.qual.t" }), global::System.AttributeUsage((global::System.AttributeTargets) 0)]
	public sealed class tAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.units.qual.t
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public tAttribute(object[] a) : this()
		{
			// Applied after this() has run.
			setDefinition(a);
		}

		public tAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.units.qual.t>.Value)
		{
		}
	}
}
