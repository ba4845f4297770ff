/*
 * Exposes the Tainted annotation as a sealed .NET attribute with no elements, binding its base to
 * the Tainted annotation class.
 */
using System;
using System.Runtime;
using IKVM.Attributes;
using IKVM.Runtime;
using IKVM.@internal;
using ikvm;
using ikvm.lang;

namespace org.checkerframework.checker.tainting.qual
{
	[Modifiers(Modifiers.Final)]
	[ImplementsAttribute(new string[]{"org.checkerframework.checker.tainting.qual.Tainted"})]
	[global::System.AttributeUsage(0)]
	public sealed class TaintedAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.tainting.qual.Tainted
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public TaintedAttribute(object[] a) : this()     { base.setDefinition(a); }
		public TaintedAttribute() : base((java.lang.Class)IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.tainting.qual.Tainted>.Value) { }
	}
}
