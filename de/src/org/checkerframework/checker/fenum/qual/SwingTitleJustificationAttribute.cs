/*
 * Exposes the SwingTitleJustification annotation as a sealed .NET attribute with no elements; its
 * public parameterless constructor lets C# apply it without arguments.
 */
using System;
using System.Runtime;
using IKVM.Attributes;
using IKVM.Runtime;
using IKVM.@internal;
using ikvm;
using ikvm.lang;

namespace org.checkerframework.checker.fenum.qual
{
	[Modifiers(Modifiers.Final)]
	[ImplementsAttribute(new string[]{"org.checkerframework.checker.fenum.qual.SwingTitleJustification"})]
	[global::System.AttributeUsage(0)]
	public sealed class SwingTitleJustificationAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.fenum.qual.SwingTitleJustification
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public SwingTitleJustificationAttribute(object[] a) : this()     { base.setDefinition(a); }
		public SwingTitleJustificationAttribute() : base((java.lang.Class)IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.fenum.qual.SwingTitleJustification>.Value) { }
	}
}
