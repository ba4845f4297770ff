/*
 * Maps an element-free annotation onto a sealed .NET attribute that can be used wherever its Java
 * interface is expected.
 */
using System;

namespace org.checkerframework.checker.interning.qual
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.checker.interning.qual.InternedDistinct" }), global::System.AttributeUsage((global::System.AttributeTargets) 0)]
	public sealed class InternedDistinctAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.interning.qual.InternedDistinct
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public InternedDistinctAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		// Passes the annotation's class literal to the base; the object[] constructor reaches it
		// first via this().
		public InternedDistinctAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.interning.qual.InternedDistinct>.Value)
		{
		}
	}
}
