/*
 * Represents the Java LocalizableKey annotation as a sealed .NET attribute without elements.
 * AttributeUsage is given 0, and both constructors only bind the instance to the LocalizableKey
 * annotation type.
 */
#nullable enable

using java.lang;
using ikvm.extensions;
using IKVM.Runtime;
using System;

namespace org.checkerframework.checker.i18n.qual
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.checkerframework.checker.i18n.qual.LocalizableKey" })]
    [global::System.AttributeUsage(0)]
	public sealed class LocalizableKeyAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.i18n.qual.LocalizableKey
	{
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public LocalizableKeyAttribute(object[] a) : this()
		{
			// Lets the base rebuild the annotation from its raw definition array.
			setDefinition(a);
		}
		public LocalizableKeyAttribute() : base(ClassLiteral<LocalizableKey>.Value)
		{
		}
	} /* annotation LocalizableKey */
}
