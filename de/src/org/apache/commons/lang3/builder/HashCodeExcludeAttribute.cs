/*
 * Marks fields with an element-free annotation through a sealed .NET attribute that also
 * implements the Java interface.
 */
using System;

namespace org.apache.commons.lang3.builder
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.apache.commons.lang3.builder.HashCodeExclude" }), global::System.AttributeUsage(global::System.AttributeTargets.Field)]
	public sealed class HashCodeExcludeAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.apache.commons.lang3.builder.HashCodeExclude
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public HashCodeExcludeAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		// Public, so C# can write the attribute with no arguments; the object[] constructor also
		// runs it first.
		public HashCodeExcludeAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.apache.commons.lang3.builder.HashCodeExclude>.Value)
		{
		}
	}
}
