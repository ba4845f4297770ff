/*
 * Represents a field annotation as a .NET attribute that also implements its Java interface, with
 * no members of its own to read.
 */
using System;

namespace com.google.common.collect
{
	[global::IKVM.Attributes.Implements(new string[] { "com.google.common.collect.GwtTransient" }), global::System.AttributeUsage(global::System.AttributeTargets.Field)]
	internal sealed class GwtTransientAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::com.google.common.collect.GwtTransient
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public GwtTransientAttribute(object[] a) : this()
		{
			// Runs after this() has given the base its class literal.
			setDefinition(a);
		}

		public GwtTransientAttribute() : base(IKVM.Runtime.ClassLiteral<global::com.google.common.collect.GwtTransient>.Value)
		{
		}
	}
}
