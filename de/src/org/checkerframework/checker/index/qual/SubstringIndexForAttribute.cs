/*
 * Represents the Java SubstringIndexFor annotation as a .NET attribute that holds two string
 * arrays, value and offset, in the base's named store. Because the bare constructor is private,
 * callers must pass both arrays or a definition array.
 */
#nullable enable

using java.lang;
using ikvm.extensions;
using IKVM.Runtime;
using System;

namespace org.checkerframework.checker.index.qual
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.checkerframework.checker.index.qual.SubstringIndexFor" })]
    [global::System.AttributeUsage(0)]
	public sealed class SubstringIndexForAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.index.qual.SubstringIndexFor
	{
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public SubstringIndexForAttribute(object[] a) : this()
		{
			setDefinition(a);
		}
		private SubstringIndexForAttribute() : base(ClassLiteral<SubstringIndexFor>.Value)
		{
		}
		// Stores both arrays as given. Nothing here checks that the two arrays have the same
		// length.
		[global::IKVM.Attributes.HideFromJava]
		public SubstringIndexForAttribute(string[] value, string[] offset) : this()
		{
			setValue("value", value);
			setValue("offset", offset);
		}
		string[] SubstringIndexFor.value()
		{
			return (string[])getValue("value");
		}

		string[] SubstringIndexFor.offset()
		{
			return (string[])getValue("offset");
		}
	} /* annotation SubstringIndexFor */
}
