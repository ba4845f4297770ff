/*
 * Represents the Java OptionalBottom annotation as a sealed .NET attribute with no elements.
 * AttributeUsage is given 0, and both constructors only tie the instance to the OptionalBottom
 * annotation type.
 */
#nullable enable

using java.lang;
using ikvm.extensions;
using IKVM.Runtime;
using System;

namespace org.checkerframework.checker.optional.qual
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.checkerframework.checker.optional.qual.OptionalBottom" })]
    [global::System.AttributeUsage(0)]
	public sealed class OptionalBottomAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.optional.qual.OptionalBottom
	{
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public OptionalBottomAttribute(object[] a) : this()
		{
			// Delegates to the base to fill in the annotation from its raw definition array.
			setDefinition(a);
		}
		public OptionalBottomAttribute() : base(ClassLiteral<OptionalBottom>.Value)
		{
		}
	} /* annotation OptionalBottom */
}
