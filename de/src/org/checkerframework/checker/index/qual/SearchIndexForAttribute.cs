/*
 * Exposes the SearchIndexFor annotation as a .NET attribute with a single string-array element.
 * Both the string[] constructor and the value() accessor go through the base's "value" entry, so
 * value() returns whatever that constructor stored.
 */
using System;
using System.Runtime;
using IKVM.Attributes;
using IKVM.Runtime;
using IKVM.@internal;
using ikvm;
using ikvm.lang;

namespace org.checkerframework.checker.index.qual
{
	[Modifiers(Modifiers.Final)]
	[ImplementsAttribute(new string[]{"org.checkerframework.checker.index.qual.SearchIndexFor"})]
	[global::System.AttributeUsage(0)]
	public sealed class SearchIndexForAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.index.qual.SearchIndexFor
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public SearchIndexForAttribute(object[] a) : this()     { base.setDefinition(a); }
		// Kept private so the attribute cannot be applied from C# without a value.
		private SearchIndexForAttribute() : base((java.lang.Class)IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.index.qual.SearchIndexFor>.Value) { }
		[HideFromJava]
		public SearchIndexForAttribute(string[] value) : this()     { base.setValue("value", value); }
		#region Interface implementation for 'org.checkerframework.checker.index.qual.SearchIndexFor'

		string[] global::org.checkerframework.checker.index.qual.SearchIndexFor.value()
		{
			// For example, after construction with new[] { "a" }, this cast returns the stored
			// one-element string array.
			return (string[])base.getValue("value");
		}
		#endregion
	}
}
