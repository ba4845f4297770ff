/*
 * Exposes the InternalForm annotation as a sealed .NET attribute that has no elements and can be
 * applied without arguments through its public parameterless constructor.
 */
using System;
using System.Runtime;
using IKVM.Attributes;
using IKVM.Runtime;
using IKVM.@internal;
using ikvm;
using ikvm.lang;

namespace org.checkerframework.checker.signature.qual
{
	[Modifiers(Modifiers.Final)]
	[ImplementsAttribute(new string[]{"org.checkerframework.checker.signature.qual.InternalForm"})]
	[global::System.AttributeUsage(0)]
	public sealed class InternalFormAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.signature.qual.InternalForm
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public InternalFormAttribute(object[] a) : this()     { base.setDefinition(a); }
		public InternalFormAttribute() : base((java.lang.Class)IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.signature.qual.InternalForm>.Value) { }
	}
}
