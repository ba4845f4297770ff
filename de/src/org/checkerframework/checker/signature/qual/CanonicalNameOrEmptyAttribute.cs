/*
 * Exposes the CanonicalNameOrEmpty annotation as a sealed .NET attribute without elements. The
 * interface is named without a namespace because the class sits in that same namespace.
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
	[ImplementsAttribute(new string[]{"org.checkerframework.checker.signature.qual.CanonicalNameOrEmpty"})]
	[global::System.AttributeUsage(0)]
	public sealed class CanonicalNameOrEmptyAttribute : global::ikvm.@internal.AnnotationAttributeBase, CanonicalNameOrEmpty
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public CanonicalNameOrEmptyAttribute(object[] a) : this()     { base.setDefinition(a); }
		public CanonicalNameOrEmptyAttribute() : base((java.lang.Class)IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.signature.qual.CanonicalNameOrEmpty>.Value) { }
	}
}
